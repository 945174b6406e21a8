/*
 * A serializable event record with descriptive text, a named location given as latitude and
 * longitude doubles, an optional first and last schedule day, and contact, price, website,
 * category and audience text. It also has an IsHot flag and a map zoom level. Every property is a
 * virtual data member.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class MelbourneEvent
    {
        [DataMember]
        public virtual int MelbourneEventId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string EventDescription { get; set; }
        [DataMember]
        public virtual string EventShortDescription { get; set; }
        [DataMember]
        public virtual string EventLocationName { get; set; }
        /// <summary>
        /// Latitude and longitude are plain doubles; unset values default to 0.
        /// </summary>
        [DataMember]
        public virtual double EventLocationLat { get; set; }
        [DataMember]
        public virtual double EventLocationLong { get; set; }
        /// <summary>
        /// Both schedule days are nullable, so either may be absent in the serialized data.
        /// </summary>
        [DataMember]
        public virtual DateTime? EventScheduleFirstDay { get; set; }
        [DataMember]
        public virtual DateTime? EventScheduleLastDay { get; set; }
        [DataMember]
        public virtual string EventLogo { get; set; }
        [DataMember]
        public virtual string ContactDetail { get; set; }
        /// <summary>
        /// Price is kept as free text rather than a number, so any formatting passes through as
        /// given.
        /// </summary>
        [DataMember]
        public virtual string Price { get; set; }
        [DataMember]
        public virtual string Website { get; set; }
        [DataMember]
        public virtual string Category { get; set; }
        [DataMember]
        public virtual string AudienceType { get; set; }
        /// <summary>
        /// IsHot defaults to false and MapZoom to 0 when they are not supplied.
        /// </summary>
        [DataMember]
        public virtual bool IsHot { get; set; }
        [DataMember]
        public virtual float MapZoom { get; set; } 
    }
}
