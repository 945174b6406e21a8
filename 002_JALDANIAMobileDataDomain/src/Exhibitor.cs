/*
 * An exhibitor record: name, logo, icon, description, booth number and a position. Every property
 * is a virtual data member, so all of them are serialized and subclasses may override them.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Exhibitor
    {
        [DataMember]
        public virtual int ExhibitorId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Logo { get; set; }
        [DataMember]
        public virtual string Icon { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual string BoothNumber { get; set; }
        /// <summary>
        /// CoordX and CoordY are floats and are always present, defaulting to 0 when unset.
        /// </summary>
        [DataMember]
        public virtual float CoordX { get; set; }
        [DataMember]
        public virtual float CoordY { get; set; } 
    }
}
