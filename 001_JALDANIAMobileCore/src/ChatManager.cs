using System;
using System.Linq;
using System.Collections.Generic;
using JALDANIA.Mobile.Core.DataAccessLayer;

namespace JALDANIA.Mobile.Core {

    /// <summary>
    /// ChatManager which is a singleton object manages contacts and messages
    /// </summary>
    public class ChatManager {

        /// <summary>
        /// Acknowledgement suffix.
        /// We compute the packet id of the ack message by lookup for the sent packet id
        /// Once we receive the ack, we remove this suffix.
        /// </summary>
        public static readonly char ACK_SUFFIX = 'R';
        
        /// <summary>
        /// Singleton
        /// </summary>
        private static ChatManager instance;
        private static readonly Object instanceLock = new Object();
        private DataManager dataManager;

        private List<ClientContact> contacts;
        private List<ClientXmppMessage> messages;

        /// <summary>
        /// Synchronization lock
        /// </summary>
        private readonly Object syncLock = new Object();

        /// <summary>
        /// Constructor
        /// </summary>
        public ChatManager()
        {
            dataManager = new DataManager();

            // All contacts and messages are read from the database once, when the manager is
            // created, and are held in memory afterwards.
            contacts  = loadContacts();
            messages = loadMessages();
        }

        /// <summary>
        /// Load all contacts from the local database
        /// </summary>
        /// <returns>a list of client contacts</returns>
        private List<ClientContact> loadContacts() 
        {

            IEnumerable<ClientContact> contactsList = dataManager.GetAllContacts();
            // A null result becomes an empty list, so the LINQ queries on contacts never see null.
            if (contactsList != null)
            {
                return contactsList.ToList<ClientContact>();
            }
            else
            {
                return new List<ClientContact>();
            }

        }
        
        /// <summary>
        /// Load all messages from the local database
        /// </summary>
        /// <returns>a list of client messages</returns>
        private List<ClientXmppMessage> loadMessages()
        {
            IEnumerable<ClientXmppMessage> messagesList = dataManager.GetAllXmppMessages();
            // A null result becomes an empty list, so the LINQ queries on messages never see null.
            if (messagesList != null)
            {
                return messagesList.ToList<ClientXmppMessage>();
            }
            else
            {
                return new List<ClientXmppMessage>();
            }
        }

        /// <summary>
        /// When comparing two contacts, if we have the same level of priority
        /// 2 cases possible:
        /// 1) if not contact activity was detected, we compare by the contact name
        /// 2) if a contact activity was detected, we compare the date of the last message send
        /// One of the main goal of this method is to put:
        /// * contacts from which we have some recent activity at the top
        /// </summary>
        private static int CompareContactsByLastActivityOrName(ClientContact contact1, ClientContact contact2) 
        {
            // Neither contact has activity, so they are ordered alphabetically by Name.
            if (contact1.LastMessageActivity == null && contact2.LastMessageActivity == null) {
                return string.Compare(contact1.Name, contact2.Name);
            }
            else if (contact1.LastMessageActivity == null) {
                // Contacts without any message activity go after those with some.
                return 1;
            }
            else if (contact2.LastMessageActivity == null) {
                return -1;
            }
            else {
                //Compare the last activity on each header
                if (contact1.LastMessageActivity > contact2.LastMessageActivity) {
                    return -1;
                }
                else if (contact1.LastMessageActivity < contact2.LastMessageActivity) {
                    return 1;
                }
                else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Determine the order of two contacts based on last message/unread message criteria
        /// 
        /// 1) if the two contacts have unread message the comparison will be based 
        /// on the recent  scenario
        /// 2) if only one have one unread message it will defines the order between them
        /// 3) if no contact have an unread message then we compare on their status
        /// 
        /// </summary>
        /// <param name="contact1">Contact1 we want to compare</param>
        /// <param name="contact2">Contact2 we want to compare</param>
        /// <returns>a value indicating which contact has an higher priority</returns>
        private static int CompareRecentContacts(ClientContact contact1, ClientContact contact2) 
        {
            try
            {
                // This static comparer reads unread counts through the singleton, not the list
                // being sorted. It runs inside GetContactsList's lock, and
                // GetMessagesListForContact takes syncLock again on the same thread. That works
                // because C# lock (Monitor) is reentrant.
                int contact1UnreadMsgCount = Instance.GetUnreadReceivedMessage(contact1).Count;
                int contact2UnreadMsgCount = Instance.GetUnreadReceivedMessage(contact2).Count;

                //if the two contacts temporaries have a priority
                if (contact1UnreadMsgCount > 0 && contact2UnreadMsgCount > 0)
                {
                    // Both contacts have unread messages, so the unread count itself does not
                    // decide the order; recent activity or name does.
                    return CompareContactsByLastActivityOrName(contact1, contact2);
                }

                //otherwise put the one with unread message on top
                if (contact1UnreadMsgCount > 0 || contact2UnreadMsgCount > 0)
                {
                    if (contact1UnreadMsgCount > 0)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                //otherwise i've to sort them by their status : first online then offline

                else
                {
                    // A null OnlineStatus means offline; any non-null status is online.
                    if ((contact1.OnlineStatus == null) == (contact2.OnlineStatus == null))
                    {
                        return CompareContactsByLastActivityOrName(contact1, contact2);
                    }

                    if (contact1.OnlineStatus != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            catch (Exception)
            {
                System.Console.Out.WriteLine("Error while sorting two contacts");
                // Any exception while comparing, such as a null JID, ends up here, and this pair
                // is treated as equal.
                return 0;
            }

           
        }

        /// <summary>
        /// Comparison used by the sorting algorithm which compares two client contacts and
        /// determine which has the highest priority.
        /// </summary>
        /// <param name="contact1">Contact 1 we want to compare</param>
        /// <param name="contact2">Contact 2 with we want to compare</param>
        /// <returns>a negative value if contact 1 has the higher priority, a positive value otherwise</returns>
        private static int RecentContactsComparer(ClientContact contact1, ClientContact contact2) 
        {
            return CompareRecentContacts(contact1, contact2);
        }

        /// <summary>
        /// Get a sorted list of contacts (Sorted by status : Available > Offline and last sent messages)
        /// </summary>
        /// <param name="includingOffline">True for including offline contacts</param>
        /// <returns>Sorted list of contact</returns>
        public List<ClientContact> GetContactsList(bool includingOffline)
        {
            lock (syncLock)
            {               
                // A new list is built, so sorting it never reorders the stored contacts. Offline
                // contacts, those with a null OnlineStatus, are kept only when includingOffline is
                // true.
                List<ClientContact> result = contacts.Where(c => c.OnlineStatus != null || includingOffline).ToList<ClientContact>();
                result.Sort(RecentContactsComparer);
                return result;
            }
        }

        /// <summary>
        /// Get a list of unread received message for the specified contact
        /// </summary>
        /// <param name="contact">subject contact</param>
        /// <returns>a list of messages</returns>
        public List<ClientXmppMessage> GetUnreadReceivedMessage(ClientContact contact)
        {
            return GetMessagesListForContact(contact)
                        .Where(s => s.IsRead == false && s.IsReceivedMsg == true)
                        .ToList<ClientXmppMessage>();
        }

        /// <summary>
        /// Set as read all messages for the specified contact
        /// </summary>
        /// <param name="contact">Contact for which we want to reset unread messages</param>
        public void ResetUnreadMessage(ClientContact contact)
        {
            // The Select sets IsRead as a side effect, and ToList runs it over every matching
            // message before any save. Both sent and received unread messages are marked. The
            // objects changed are the ones held in messages, so the in-memory state changes along
            // with the database.
            foreach (var msg in GetMessagesListForContact(contact).Where(s => s.IsRead == false).Select(m => { m.IsRead = true; return m; }).ToList())
            {
                dataManager.SaveXmppMessage(msg);
            }
        }

        /// <summary>
        /// Update a given contact
        /// </summary>
        /// <param name="contact">Contact we want to update</param>
        /// <returns>a boolean indicating whether the contact was updated (false) or added (true)</returns>
        public bool ContactUpdate(ClientContact contact)
        {
            lock (syncLock)
            {

                if (contact != null)
                {
                    // Contacts are matched by JID. The stored instance is replaced by the new
                    // object, which is appended at the end of the list.
                    ClientContact prevContact = contacts.FirstOrDefault(c => c.JID.Equals(contact.JID));
                    if (prevContact != null)
                    {
                        contacts.Remove(prevContact);
                        // Copying the database ID makes SaveContact update the existing row
                        // instead of inserting a second one for the same JID. A roster item carries
                        // no presence or activity, so those known so far are kept.
                        contact.ID = prevContact.ID;
                        contact.OnlineStatus = contact.OnlineStatus ?? prevContact.OnlineStatus;
                        contact.LastMessageActivity = contact.LastMessageActivity ?? prevContact.LastMessageActivity;
                    }

                    contacts.Add(contact);
                    dataManager.SaveContact(contact);
                    // True means the contact was added. A null contact also returns false but
                    // saves nothing.
                    return prevContact == null;
                }
                return false;
            }
        }

        /// <summary>
        /// Remove a contact
        /// </summary>
        /// <param name="JID">Contact JID we want to remove</param>
        /// <returns>a boolean indicating whether the contact was removed or not</returns>
        public bool ContactRemove(string JID)
        {
            lock (syncLock)
            {
                ClientContact contact = contacts.FirstOrDefault(c => c.JID.Equals(JID));
                if (contact != null)
                {
                    contacts.Remove(contact);                    
                    dataManager.DeleteContact(contact);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Update contact presence
        /// </summary>
        /// <param name="jid">contact jid</param>
        /// <param name="presenceStatus">status</param>
        /// <returns>true for contact update else false</returns>
        public bool PresenceUpdate(string jid, string presenceStatus)
        {
            lock (syncLock)
            {
                ClientContact contact = contacts.FirstOrDefault(c => c.JID.Equals(jid));
                if (contact != null)
                {
                    // The presence is changed in memory only and is not written to the database.
                    contact.OnlineStatus = presenceStatus;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Add to messages list
        /// </summary>
        /// <param name="message">client message</param>
        public void MessageUpdate(ClientXmppMessage message)
        {
            // Messages with a null Body are dropped entirely: they are neither stored nor counted
            // as activity.
            if (message.Body == null)
            {
                return;
            }

            lock (syncLock)
            {
                // Messages are keyed by PacketID. A known PacketID replaces the stored message and
                // keeps its database ID, so a re-saved or updated message overwrites its row.
                ClientXmppMessage prevMessage = messages.FirstOrDefault(m => m.PacketID == message.PacketID);
                if (prevMessage != null)
                {
                    messages.Remove(prevMessage);
                    message.ID = prevMessage.ID;
                }               
                else {
                    //Update the contact to keep track of the last activity
                    ClientContact contact = contacts.FirstOrDefault(c => c.JID == message.ContactId);
                    if (contact != null)
                    {
                        contact.LastMessageActivity = message.Date;
                        dataManager.SaveContact(contact);
                    }
                }

                messages.Add(message);
                dataManager.SaveXmppMessage(message);
            }

        }

        /// <summary>
        /// Get a list of messages that are neither outgoing nor marked as received
        /// </summary>
        /// <returns>a list of client xmpp messages</returns>
        public IList<ClientXmppMessage> GetOfflineMessages()
        {
            try
            {
                // Any failure yields an empty list rather than an exception.
                lock (syncLock)
                {
                    return messages.Where(m => m.IsOut == false && m.IsReceivedMsg == false).ToList();
                }
            }
            catch
            {
                return new List<ClientXmppMessage>();
            }
        }

        /// <summary>
        /// Get information about the specified contact
        /// </summary>
        /// <param name="contactJid">contact jid</param>
        /// <returns>the corresponding contact if any, Null otherwise</returns>
        public ClientContact GetContactInfo(string contactJid)
        {
            return contacts.FirstOrDefault(c => c.JID.Equals(contactJid));
        }

        /// <summary>
        /// Get messages list for the specified contact id
        /// </summary>
        /// <param name="contactId">contact id</param>
        /// <returns>a list of messages</returns>
        public List<ClientXmppMessage> GetMessagesListForContact(string contactId)
        {
            lock (syncLock)
            {
                // Ordering by the database ID gives the messages in the order they were first
                // saved. The caller gets a copy, not the stored list.
                return messages.Where(m => m.ContactId == contactId).OrderBy(m => m.ID).ToList<ClientXmppMessage>();
            }
        }

        /// <summary>
        /// Get messages list for the specified contact
        /// </summary>
        /// <param name="contact">subject contact</param>
        /// <returns>a list of messages</returns>
        public List<ClientXmppMessage> GetMessagesListForContact(ClientContact contact)
        {
            // A null contact throws here.
            return GetMessagesListForContact(contact.JID);
        }

        /// <summary>
        /// Lookup client message given a packet id
        /// </summary>
        /// <param name="packetID">packet Id</param>
        /// <returns>the corresponding client xmpp message</returns>
        public ClientXmppMessage LookupMessage(string packetID)
        {
            lock (syncLock)
            {
                return messages.FirstOrDefault(m => m.PacketID == packetID);
            }
        }

        /// <summary>
        /// Lookup message (from acknowledgement)
        /// </summary>
        /// <param name="ackID">acknowledgement ID</param>
        /// <returns>a client xmpp message</returns>
        public ClientXmppMessage LookupMessageByAckID(string ackID)
        {
            // The ack ID is mapped back to the sent packet's ID before the lookup, for example
            // "abcR" looks up "abc".
            return LookupMessage(ComputePacketIDFromAckID(ackID));
        }

        /// <summary>
        /// Lookup the corresponding message for a given stanza id
        /// </summary>
        /// <param name="stanzaID">Stanza id </param>
        /// <returns>the correspondig client message if any, Null otherwise</returns>
        public ClientXmppMessage LookupMessageByStanzaID(string stanzaID)
        {
            lock (syncLock)
            {
                // Messages without a stanzaID never match, even when stanzaID is null.
                return messages.FirstOrDefault(m => m.stanzaID != null && m.stanzaID.Equals(stanzaID));
            }
        }

        /// <summary>
        /// Get a list of unsent messages
        /// </summary>
        /// <returns>a client xmpp message list </returns>
        public List<ClientXmppMessage> UnsentMessages()
        {
            lock (syncLock)
            {
                // Both incoming and outgoing messages with IsSent false are returned.
                return messages.Where(m => m.IsSent == false).ToList<ClientXmppMessage>();
            }
        }

        /// <summary>
        /// Remove contacts that are not in the roster
        /// </summary>
        public void RosterReceived() {
            lock (syncLock)
            {
                // pending contacts are the contacts which has been recently added
                // on the server but which are not in our roster yet 
                List<ClientContact> pendingContacts = contacts.Where(c => c.InRoster == false).ToList();

                // Contacts not marked InRoster are deleted from the database first. The in-memory
                // list is then rebuilt below so that both stores agree.
                foreach (var contact in pendingContacts) {
                    dataManager.DeleteContact(contact);
                }

                //keep only the contacts already in our roster
                contacts = contacts.Where(c => c.InRoster == true).ToList<ClientContact>();
                

            }
        }

        /// <summary>
        /// Compute the packet ID from the acknowledgment ID
        /// </summary>
        /// <param name="ackID">acknowledgement ID</param>
        /// <returns>the packet id as a string</returns>
        public static string ComputePacketIDFromAckID(string ackID)
        {
            try
            {
                // Only the one ACK_SUFFIX appended to the packet id is removed: "abcR" gives "abc",
                // and "abRR" gives "abR". A null ackID returns null.
                return ackID != null && ackID.EndsWith(ACK_SUFFIX) ? ackID.Substring(0, ackID.Length - 1) : ackID;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Singleton Chat manager
        /// </summary>
        public static ChatManager Instance
        {
            get
            {
                // The manager, with its database load, is created lazily on the first Instance
                // access, once even when two threads ask at the same time.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new ChatManager();
                    }
                    return instance;
                }
            }
        }

    }
      
}
