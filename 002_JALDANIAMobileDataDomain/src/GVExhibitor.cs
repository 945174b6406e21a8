/*
 * A serializable record for the GVExhibitor type, holding a title, type, description and organizer
 * text, with a float position and a booth number. All properties are virtual data members.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class GVExhibitor
    {
        [DataMember]
        public virtual int GVExhibitorId { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string ExhibitType { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
        [DataMember]
        public virtual string OrganizerDetail { get; set; }
        /// <summary>
        /// The position defaults to 0, 0 when unset; BoothNumber is kept separately as text.
        /// </summary>
        [DataMember]
        public virtual float CoordX { get; set; }
        [DataMember]
        public virtual float CoordY { get; set; }
        [DataMember]
        public virtual string BoothNumber { get; set; }
    }
}
