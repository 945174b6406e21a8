/*
 * A serializable general-information entry with an id, title, logo and description. All four
 * properties are virtual data members.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class GeneralInfo
    {
        [DataMember]
        public virtual int GeneralInfoId { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string Logo { get; set; }
        [DataMember]
        public virtual string Description { get; set; }
    }
}
