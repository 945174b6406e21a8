/*
 * Describes a file attached to a presentation by a speaker, and builds the file's relative path
 * from those ids.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Material
    {
        [DataMember]
        public virtual int MaterialId { get; set; }
        [DataMember]
        public virtual int MaterialPresentationId { get; set; }
        [DataMember]
        public virtual int MaterialSpeakerId { get; set; }
        [DataMember]
        public virtual int MaterialTypeId { get; set; }
        [DataMember]
        public virtual string MaterialFileName { get; set; }
        [DataMember]
        public virtual string MaterialTypeLabel { get; set; }

        /// <summary>
        /// Builds "presentationId_speakerId/fileName". For example, ids 7 and 3 with file
        /// "slides.pdf" give "7_3/slides.pdf". A null file name formats as empty, giving "7_3/".
        /// </summary>
        public virtual string MaterialFilePath()
        {
            return String.Format("{0}_{1}/{2}", MaterialPresentationId.ToString(),
                                                MaterialSpeakerId.ToString(),
                                                MaterialFileName);
        }
    }
}
