/*
 * Copies a link record into a sqlite-net row, holding PeopleId, SessionId, PresentationId, order,
 * type, status and confirmation ids.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientLinkedPeople : LinkedPeople, IClientEntity
    {
        public ClientLinkedPeople()
        {

        }

        /// <summary>
        /// Copies ten fields. ID is not copied, so it stays 0 and is independent of LinkedPeopleId.
        /// </summary>
        public ClientLinkedPeople(LinkedPeople linkedPeople)
        {
            this.ConfirmationId = linkedPeople.ConfirmationId;
            this.LinkedPeopleId = linkedPeople.LinkedPeopleId;
            this.Order = linkedPeople.Order;
            this.PeopleDescriptionId = linkedPeople.PeopleDescriptionId;
            this.PresentationId = linkedPeople.PresentationId;
            this.SessionId = linkedPeople.SessionId;
            this.PeopleId = linkedPeople.PeopleId;
            this.Status = linkedPeople.Status;
            this.SystemId = linkedPeople.SystemId;
            this.TypeId = linkedPeople.TypeId;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
