/*
 * Serializable summary record: its own id, a session id, an HTML body, a published flag, a
 * rapporteur and a category, all DataMember.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Summary
    {
        // DEFINE ENITY PROPERTIES

        [DataMember]
        public virtual int SummaryId { get; set; }

        [DataMember]
        public virtual int SummarySessionId { get; set; }

        [DataMember]
        public virtual string SummaryHtml { get; set; }

        /// <summary>
        /// A plain bool, so a newly constructed summary starts unpublished.
        /// </summary>
        [DataMember]
        public virtual bool SummaryIsPublished { get; set; }

        [DataMember]
        public virtual string SummaryRapporteur { get; set; }

        [DataMember]
        public virtual string SummaryCategory { get; set; }

    }
}
