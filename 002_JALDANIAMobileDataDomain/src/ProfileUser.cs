/*
 * Serializable profile record with id, email, password, names, city and country. Every property is
 * a DataMember, so all of them, ProfilePassword included, go into serialized output.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class ProfileUser
    {
        // DEFINE ENITY PROPERTIES

        [DataMember]
        public virtual int ProfileId { get; set; }

        /// <summary>
        /// These properties are virtual, so a subclass can override their accessors; ProfileInfo's
        /// properties are not.
        /// </summary>
        [DataMember]
        public virtual string ProfileEmail { get; set; }

        [DataMember]
        public virtual string ProfilePassword { get; set; }

        [DataMember]
        public virtual string ProfileFirstName { get; set; }

        [DataMember]
        public virtual string ProfileLastName { get; set; }

        [DataMember]
        public virtual string ProfileCity { get; set; }

        [DataMember]
        public virtual string ProfileCountry { get; set; }

    }
}
