using System;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// A chat contact from the roster, stored locally with its last message activity.
    /// </summary>
    public class ClientContact : IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string JID { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string City { get; set; }
        public bool InRoster { get; set; }
        public string OnlineStatus { get; set; }
        public DateTime? LastMessageActivity { get; set; }
    }
}
