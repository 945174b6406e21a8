/*
 * Serializable record of a roadmap: an integer id plus name and preparer text, all exposed to
 * DataContract serialization.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class Roadmap
    {
        [DataMember]
        public virtual int RoadmapId { get; set; }
    
        [DataMember]
        public virtual string Name { get; set; }
    
        [DataMember]
        public virtual string PreparedBy { get; set; }
    }
}
