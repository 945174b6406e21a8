/*
 * Copies a session type (description, id, order) into a sqlite-net row, with a placeholder form.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientSessionType : SessionType, IClientEntity
    {
        public ClientSessionType()
        {

        }

        /// <summary>
        /// Builds a placeholder with a fixed error description and a zero id and order.
        /// </summary>
        public ClientSessionType(string ex)
        {
            this.Description = "Error Session type";
            this.SessionTypeId = 0;
            this.Order = 0;
        }
        public ClientSessionType(SessionType sessionType)
        {
            this.Description = sessionType.Description;
            this.SessionTypeId = sessionType.SessionTypeId;
            this.Order = sessionType.Order;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
