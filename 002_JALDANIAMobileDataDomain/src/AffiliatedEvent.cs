/*
 * Serializable record of an event affiliated with a conference: name, type, audience, organizer,
 * location, description, links and status. Every property is a data member, so all of them travel
 * with the contract.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class AffiliatedEvent
    {
        [DataMember]
        public virtual int EventId { get; set; }
        [DataMember]
        public virtual string EventName { get; set; }
        [DataMember]
        public virtual string EventType { get; set; }
        [DataMember]
        public virtual string EventTargetAudience { get; set; }
        [DataMember]
        public virtual string EventTargetAudienceOther { get; set; }
        [DataMember]
        public virtual string ProfileOrganisation { get; set; }
        [DataMember]
        public virtual string EventOrganizer { get; set; }
        [DataMember]
        public virtual string EventOrganizerWebSite { get; set; }
        [DataMember]
        public virtual string EventLocationAddress { get; set; }
        [DataMember]
        public virtual string EventLocationCity { get; set; }
        [DataMember]
        public virtual string EventLocationCountry { get; set; }
        /// <summary>
        /// Schedule details are held as one string instead of a structured list, so readers must
        /// parse it themselves.
        /// </summary>
        [DataMember]
        public virtual string EventSchedulesXml { get; set; }
        [DataMember]
        public virtual string EventDescription { get; set; }
        /// <summary>
        /// Typed as string here, unlike the integer ConferenceId on LinkedPeople, so values need
        /// converting when joining the two.
        /// </summary>
        [DataMember]
        public virtual string ConferenceId { get; set; }
        /// <summary>
        /// Non-nullable, so an event with no first day set carries DateTime.MinValue, not an absent
        /// value.
        /// </summary>
        [DataMember]
        public virtual DateTime EventScheduleFirstDay { get; set; }
        [DataMember]
        public virtual string EventWebSite { get; set; }
        [DataMember]
        public virtual int StatusId { get; set; }
    }
}
