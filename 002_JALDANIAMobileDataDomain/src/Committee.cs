/*
 * A committee record with an id and a name, both serialized as data members.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Committee
    {
        [DataMember]
        public virtual int CommitteeId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
    }
}
