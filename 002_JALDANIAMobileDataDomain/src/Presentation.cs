/*
 * Serializable record of one presentation within a session, with title, number, people, timing,
 * status, webcast link and a publishing flag. ToString and Search both reduce it to its title and
 * number.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Presentation
    {
        [DataMember]
        public virtual int PresentationId { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string Number { get; set; }
        [DataMember]
        public virtual int SessionId { get; set; }
        [DataMember]
        public virtual string SessionNumber { get; set; }
        [DataMember]
        public virtual string SessionTitle { get; set; }
        [DataMember]
        public virtual int Order { get; set; }
        [DataMember]
        public virtual string Authors { get; set; }
        [DataMember]
        public virtual string Institutions { get; set; }
        /// <summary>
        /// Nullable, so a presentation without scheduled times keeps null here, unlike the
        /// non-nullable dates elsewhere.
        /// </summary>
        [DataMember]
        public virtual DateTime? StartTime { get; set; }
        [DataMember]
        public virtual DateTime? EndTime { get; set; }
        [DataMember]
        public virtual int Status { get; set; }
        [DataMember]
        public virtual int Length { get; set; }
        [DataMember]
        public virtual int PresAbsno { get; set; }
        [DataMember]
        public virtual int Backup { get; set; }
        [DataMember]
        public virtual string YoutubeWebcastLink { get; set; }
        [DataMember]
        public virtual bool CanPublishMaterial { get; set; }
        /// <summary>
        /// Title "Opening", Number "S1" gives "Opening S1"; a null Title gives " S1" because null
        /// concatenates as empty text.
        /// </summary>
        public override string ToString()
        {
            return Title + " " + Number;
        }
        /// <summary>
        /// Same text as ToString, so Authors, Institutions and SessionTitle cannot be matched
        /// through it, unlike Abstract.Search which includes authors and institutions.
        /// </summary>
        public virtual string Search()
        {
            return Title + " " + Number;
        }
    }
}
