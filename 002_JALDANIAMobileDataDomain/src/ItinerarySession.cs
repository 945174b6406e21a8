/*
 * Links a session to a profile, with the time the link was created. Equality and hashing use only
 * the profile and session ids, so two entries for the same pair with different CreatedDate values
 * count as duplicates.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class ItinerarySession
    {
        [DataMember]
        public virtual int SessionId { get; set; }
        [DataMember]
        public virtual int ProfileId { get; set; }
        [DataMember]
        public virtual DateTime CreatedDate { get; set; }

        /// <summary>
        /// Returns true only when ProfileId and SessionId both match. CreatedDate is ignored, and a
        /// null argument or an object of another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            ItinerarySession item = obj as ItinerarySession;

            if (item == null)
                return false;

            if (this.ProfileId == item.ProfileId && this.SessionId == item.SessionId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses the same "A|B"-joined id string as Equals's fields. For example, profile 4 with
        /// session 56 hashes "4A|B56".
        /// </summary>
        public override int GetHashCode()
        {
            return (this.ProfileId + "A|B" + this.SessionId).GetHashCode();
        }
    }
}
