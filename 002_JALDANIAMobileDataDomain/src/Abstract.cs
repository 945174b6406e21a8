/*
 * Serializable record of a conference abstract: its text, people, institutions and classification
 * fields are all data members. Search flattens the descriptive fields and the id into one
 * space-separated string for text matching.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Abstract
    {
        [DataMember]
        public virtual int AbstractId { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string Presenter { get; set; }
        [DataMember]
        public virtual string Authors { get; set; }
        [DataMember]
        public virtual string Institutions { get; set; }
        [DataMember]
        public virtual string Body { get; set; }
        [DataMember]
        public virtual string Track { get; set; }
        [DataMember]
        public virtual string CategoryName { get; set; }
        [DataMember]
        public virtual string TypeName { get; set; }
        [DataMember]
        public virtual int TypeId { get; set; }
        [DataMember]
        public virtual string ProgramNumber { get; set; }
        [DataMember]
        public virtual string Prefix { get; set; }
        [DataMember]
        public virtual string TrackFullName { get; set; }

        /// <summary>
        /// Null strings concatenate as empty text and AbstractId becomes its decimal digits, so
        /// Title "X", AbstractId 7 and all else null give "X     7 ". The six separators always
        /// remain, and CategoryName, TypeName, Track, Prefix and ProgramNumber are never included.
        /// </summary>
        public virtual string Search()
        {
            return Title + " " + Presenter + " " + Authors + " " + Institutions + " " + Body + " " + AbstractId + " " + TrackFullName;
        }
    }
}
