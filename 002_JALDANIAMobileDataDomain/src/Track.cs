/*
 * Serializable pairing of an integer track id with a name, both marked DataMember.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Track
    {
        // DEFINE ENITY PROPERTIES

        [DataMember]
        public virtual int TrackId { get; set; }
 
        [DataMember]
        public virtual string Name { get; set; }
    }
}
