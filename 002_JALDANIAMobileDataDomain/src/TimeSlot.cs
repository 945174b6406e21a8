/*
 * Serializable time slot with an id, label and sub-label, and optional start and end times.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract]
    public class TimeSlot
    {
        [DataMember]
        public virtual int TimeSlotId { get; set; }
    
        [DataMember]
        public virtual string Label { get; set; }
    
        [DataMember]
        public virtual string SubLabel { get; set; }
    
        /// <summary>
        /// Nullable, so a slot may exist with no start or end time set; HasValue tells which.
        /// </summary>
        [DataMember]
        public virtual Nullable<System.DateTime> StartTime { get; set; }
    
        [DataMember]
        public virtual Nullable<System.DateTime> EndTime { get; set; }
    }
}
