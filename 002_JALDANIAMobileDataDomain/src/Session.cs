/*
 * Serializable session record with title, timing, room, track, status and webcast fields. Search
 * joins its main text fields into one string for free-text matching.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;



namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Session
    {
        // DEFINE ENITY PROPERTIES
        [DataMember]
        public virtual int SessionId { get; set; }
  
        [DataMember]
        public virtual string Title { get; set; }
   
        [DataMember]
        public virtual string Number { get; set; }
      
        /// <summary>
        /// ReadOnly and DisplayName matter only to ComponentModel consumers such as property grids,
        /// which show this member as read-only under the label "Service Version"; serialization
        /// still reads and writes it.
        /// </summary>
        [DataMember]
        [ReadOnly(true)]
        [DisplayName("Service Version")]
        public virtual string Description { get; set; }

        /// <summary>
        /// Nullable, so a session without a date still serializes; StartTime and EndTime are
        /// optional the same way.
        /// </summary>
        [DataMember]
        public virtual DateTime? Date { get; set; }

        [DataMember]
        public virtual DateTime? StartTime { get; set; }

        [DataMember]
        public virtual DateTime? EndTime { get; set; }

        [DataMember]
        public virtual string Organizer { get; set; }

        [DataMember]
        public virtual int RoomId { get; set; }

        [DataMember]
        public virtual int TypeId { get; set; }

        [DataMember]
        public virtual int Status { get; set; }

        [DataMember]      
        public virtual int IsCme { get; set; }
       
        [DataMember]
        public virtual bool IsPrivate { get; set; }

        [DataMember]
        public virtual bool IsDraft { get; set; }

        [DataMember]
        public virtual int TrackId { get; set; }

        [DataMember]
        public virtual string Level { get; set; }

        [DataMember]

        public virtual string TargetAudience { get; set; }

        [DataMember]
        public virtual string SeatingLimit { get; set; }

        [DataMember]
        public virtual string YoutubeWebcastLink { get; set; }

        [DataMember]
        public virtual string YoutubeWebcastSupplier { get; set; }

        [DataMember]
        public virtual int CommitteeId { get; set; }

        // GLOBAL SEARCH TEXT
        public virtual string Search()
        {
            // C# concatenation turns null parts into empty strings. So Title "Intro", Number null,
            // Description "v2" and Organizer "Lab" give "Intro  v2 Lab", with a double space.
            return Title + " " + Number + " " + Description + " " + Organizer;
        }
    }
}
