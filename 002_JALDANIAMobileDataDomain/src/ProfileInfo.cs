/*
 * Plain data contract carrying a profile's email, names, city, country and integer id.
 * DataContractSerializer writes only DataMember members, and every property here is one.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class ProfileInfo
    {
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string City { get; set; }

        [DataMember]
        public int ProfileId { get; set; }
    }
}
