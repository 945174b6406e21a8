/*
 * Session-to-itinerary link that also holds contact and profile fields; it is not a data contract,
 * and two instances are equal when ItineraryId and SessionId match.
 */
using System.Linq;

namespace JALDANIA.Mobile.Data.Domain
{
    public class Itinerary
    {
        public virtual int SessionId { get; set; }
        public virtual int ItineraryId { get; set; }
        public virtual string Email { get; set; }
        public virtual string Passwd { get; set; }
        public virtual int ProfileId { get; set; }

        /// <summary>
        /// Email, Passwd and ProfileId play no part, so rows differing only there count as
        /// duplicates.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            Itinerary temp = obj as Itinerary;
            if (temp == null)
                return false;
            if (ItineraryId == temp.ItineraryId && SessionId == temp.SessionId)
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // The "A|B" separator keeps pairs apart: 12 and 3 give "12A|B3", while 1 and 23 give
            // "1A|B23". Both ids must stay fixed while the object is in a hashed collection.
            return string.Concat(ItineraryId, "A|B", SessionId).GetHashCode();
        }
    }
}
