/*
 * Serializable record giving an exhibition entry a name and booth number and linking it by integer
 * id to an exhibitor and a location.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Exhibition
    {
        [DataMember]
        public virtual int ExhibitionId { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string BoothNumber { get; set; }
        [DataMember]
        public virtual int ExhibitorId { get; set; }
        [DataMember]
        public virtual int LocationId { get; set; }

    }
}
