/*
 * A serializable person record with name, country, status, vitae, affiliation, institution and
 * email fields. It also has a helper that joins several of these fields into one search string.
 */
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class People
    {
        [DataMember]
        public virtual int PeopleId { get; set; }
        [DataMember]
        public virtual string FirstName { get; set; }
        [DataMember]
        public virtual string LastName { get; set; }
        [DataMember]
        public virtual int CountryId { get; set; }
        [DataMember]
        public virtual string CountryName { get; set; }
        [DataMember]
        public virtual string CountryCode { get; set; }
        [DataMember]
        public virtual int Status { get; set; }
        [DataMember]
        public virtual string Vitae { get; set; }
        [DataMember]
        public virtual int AffiliationId { get; set; }
        [DataMember]
        public virtual string AffiliationName { get; set; }
        [DataMember]
        public virtual string Institution { get; set; }
        [DataMember]
        public virtual string Email { get; set; }
        /// <summary>
        /// ConfirmationId has no DataMember attribute, so data-contract serialization leaves it
        /// out.
        /// </summary>
        public virtual int ConfirmationId { get; set; }

        /// <summary>
        /// Joins FirstName, LastName, Institution and CountryName with single spaces, in that
        /// order. Null parts concatenate as empty, so FirstName "F", LastName "L", a null
        /// Institution and CountryName "C" give "F L  C", with two spaces.
        /// </summary>
        public virtual string Search()
        {
            return this.FirstName + " " + this.LastName + " " + this.Institution + " " + this.CountryName;
        }
    }
}
