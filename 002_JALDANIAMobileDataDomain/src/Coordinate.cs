/*
 * Serializable record of an integer X/Y point, keyed by CoordinateId and tied to another record
 * through an element id and a type id.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Coordinate
    {
        [DataMember]
        public virtual int CoordinateId { get; set; }
        
        [DataMember]
        public virtual int X { get; set; }
        
        [DataMember]
        public virtual int Y { get; set; }
        
        [DataMember]
        public virtual int IdElement { get; set; }

        [DataMember]
        public virtual int IdType { get; set; }
    }
}
