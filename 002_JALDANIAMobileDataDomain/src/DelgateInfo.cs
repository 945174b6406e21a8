/*
 * Carries a delegate's email and password as two serialized data members.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class DelgateInfo
    {
        [DataMember]
        public string DelegateEmail {get; set;}

        [DataMember]
        public string Password {get; set;}
    }
}
