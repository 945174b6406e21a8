/*
 * Serializable record pairing a client identifier string with an integer platform id under its own
 * numeric key.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class ClientMobile
    {
        [DataMember]
        public virtual int ClientMobileId { get; set; }
        [DataMember]
        public virtual string ClientId { get; set; }
        [DataMember]
        public virtual int PlatformId { get; set; }        
    }
}
