/*
 * Row holding only the voting URL copied from the source item, keyed by an auto-increment ID.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientVotingAdress : VotingAdress, IClientEntity
    {
        public ClientVotingAdress()
        {

        }

        public ClientVotingAdress(VotingAdress item)
        {
            this.votingurl = item.votingurl;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
