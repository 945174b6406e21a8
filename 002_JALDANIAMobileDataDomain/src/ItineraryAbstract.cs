/*
 * Links an abstract to a profile, with value equality on that pair so duplicates can be detected
 * in sets and dictionaries.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class ItineraryAbstract
    {
        [DataMember]
        public virtual int AbstractId { get; set; }
        [DataMember]
        public virtual int ProfileId { get; set; }

        /// <summary>
        /// Two items are equal only when both ProfileId and AbstractId match. A null argument or an
        /// object of another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            ItineraryAbstract item = obj as ItineraryAbstract;

            if (item == null)
                return false;

            if (this.ProfileId == item.ProfileId && this.AbstractId == item.AbstractId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Hashes a string of the two ids joined by "A|B", matching Equals. The separator keeps
        /// ProfileId 1 with AbstractId 23 ("1A|B23") distinct from 12 with 3 ("12A|B3").
        /// </summary>
        public override int GetHashCode()
        {
            return (this.ProfileId + "A|B" + this.AbstractId).GetHashCode();
        }
    }
}
