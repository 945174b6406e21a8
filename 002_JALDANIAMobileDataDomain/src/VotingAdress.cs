/*
 * Holds one URL string, serialized under the lowercase member name votingurl.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class VotingAdress
    {
        [DataMember]
        public virtual string votingurl { get; set; }

    }
}
