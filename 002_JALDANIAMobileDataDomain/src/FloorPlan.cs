using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    /// <summary>
    /// Names a floor plan image by its file path; MapId identifies it.
    /// </summary>
    [DataContract]
    public class FloorPlan
    {
        [DataMember]
        public virtual int MapId { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string FilePath { get; set; }
    }
}
