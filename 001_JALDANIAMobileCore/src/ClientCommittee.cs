/*
 * Stores a Committee as a local SQLite row, keyed by its own auto-incremented ID rather than
 * CommitteeId.
 */
using SQLite;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Core
{
	public class ClientCommittee : Committee, IClientEntity
	{
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		public ClientCommittee () : base ()
		{
		}

		public ClientCommittee (string ex) : base ()
		{
			// The entry gets CommitteeId zero and takes the given string as its name.
			CommitteeId = 0;
			Name = ex;
		}

		public ClientCommittee (Committee committee)
		{
			CommitteeId = committee.CommitteeId;
			Name = committee.Name;
		}
	}
}
