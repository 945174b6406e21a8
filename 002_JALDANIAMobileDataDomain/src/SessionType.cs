/*
 * Serializable session category with an id, description, integer sort order and a background
 * colour held as free text, not a parsed colour type.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class SessionType
    {
        [DataMember]
        public virtual int SessionTypeId { get; set; }
    
        [DataMember]
        public virtual string Description { get; set; }
    
        [DataMember]
        public virtual int Order { get; set; }
    
        [DataMember]
        public virtual string BgColor { get; set; }
    }
}
