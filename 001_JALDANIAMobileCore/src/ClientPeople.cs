/*
 * Copies a person record into a sqlite-net row, with name, country and institution fields.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientPeople : People, IClientEntity
    {
        public ClientPeople()
        {

        }

        /// <summary>
        /// Copies seven fields. ID is left at 0 and is unrelated to PeopleId.
        /// </summary>
        public ClientPeople(People people)
        {
            this.FirstName = people.FirstName;
            this.LastName = people.LastName;
            this.CountryId = people.CountryId;
            this.PeopleId = people.PeopleId;
            this.Status = people.Status;
            this.CountryName = people.CountryName;
            this.Institution = people.Institution;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
