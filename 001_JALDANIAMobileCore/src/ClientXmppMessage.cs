/*
 * One chat message stored in SQLite, with its contact, body, time and delivery-state flags.
 */
using System;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientXmppMessage : IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Body { get; set; }
        public DateTime Date { get; set; }
        public bool IsReceivedMsg { get; set; }
        public bool IsNewMessage { get; set; }
        public string ContactId { get; set; }
        public string ContactName { get; set; }

        public string PacketID { get; set; }
        public bool IsDelivered { get; set; }
        public bool IsSent { get; set; }
        public bool IsRead { get; set; }
        public bool IsOut { get; set; }

        /// <summary>
        /// Marked Ignore, so SQLite never stores it, and it is null on any message loaded from the
        /// database.
        /// </summary>
        [Ignore]
        public string stanzaID { get; set; }

        public ClientXmppMessage()
        {
        }

    }
}
