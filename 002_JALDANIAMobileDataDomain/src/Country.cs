/*
 * A country record with an id, a name and an ISO code, each serialized as a data member.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Country
    {
        [DataMember]
        public virtual int CountryId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string IsoCode { get; set; }
    }
}
