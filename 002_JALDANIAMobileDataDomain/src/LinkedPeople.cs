/*
 * Serializable row of integer ids linking a person to a session and a presentation, with a
 * position, description, status, confirmation, conference and system id.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class LinkedPeople
    {
        /// <summary>
        /// None of these integers is nullable, so an unset link field is serialized as 0 and cannot
        /// be told apart from a real id of 0.
        /// </summary>
        [DataMember]
        public virtual int LinkedPeopleId { get; set; }
        [DataMember]
        public virtual int SessionId { get; set; }
        [DataMember]
        public virtual int PresentationId { get; set; }
        [DataMember]
        public virtual int TypeId { get; set; }
        [DataMember]
        public virtual int PeopleId { get; set; }
        [DataMember]
        public virtual int Order { get; set; }
        [DataMember]
        public virtual int PeopleDescriptionId { get; set; }
        [DataMember]
        public virtual int Status { get; set; }
        [DataMember]
        public virtual int ConfirmationId { get; set; }
        [DataMember]
        public virtual int ConferenceId { get; set; }
        [DataMember]
        public virtual int SystemId { get; set; }
    }
}
