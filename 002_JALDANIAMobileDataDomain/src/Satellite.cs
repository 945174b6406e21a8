/*
 * Serializable record with an integer id, a name, an image string and a session number kept as a
 * string; all four are DataMember.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Satellite
    {
        [DataMember]
        public virtual int SatelliteId { get; set; }

        [DataMember]
        public virtual string SatelliteName { get; set; }

        [DataMember]
        public virtual string SessionNumber { get; set; }

        [DataMember]
        public virtual string Image { get; set; }
    }
}
