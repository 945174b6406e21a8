/*
 * Serializable room description: system and room ids, full and short names, capacity, a sort order
 * and float X/Y coordinates.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class Room
    {
        /// <summary>
        /// Both SystemId and RoomId are carried; the class itself ties no uniqueness to either.
        /// </summary>
        [DataMember]
        public virtual int SystemId { get; set; }
    
        [DataMember]
        public virtual int RoomId { get; set; }
    
        [DataMember]
        public virtual string Name { get; set; }
    
        [DataMember]
        public virtual string ShortName { get; set; }
    
        [DataMember]
        public virtual int Capacity { get; set; }
    
        [DataMember]
        public virtual int RoomOrder { get; set; }
    
        [DataMember]
        public virtual float CoordX { get; set; }
    
        [DataMember]
        public virtual float CoordY { get; set; }
    }
}
