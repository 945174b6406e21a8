/*
 * Wraps one shared SQLite connection with read, replace, update and delete calls for each kind of
 * cached conference data, plus bookmarks, status properties, chat contacts and chat messages.
 * Every public call goes through a small generic helper that takes the static lock, so calls from
 * any thread or any DataManager instance run one at a time on the same connection. ManageDatabase
 * has to run before the other calls so that their tables exist. Whole lists are replaced by
 * emptying a table and then inserting the new list. Single rows go through Save, which inserts or
 * updates depending on the ID it is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;

namespace JALDANIA.Mobile.Core.DataAccessLayer
{
    /// <summary>
    /// The app's local SQLite store. Every DataManager shares one connection to the database file
    /// in the app's private folder, so all managers see the same data.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Static, so it is shared by every instance. Every read of Db happens inside lock(dbLock),
        /// which also guards the reopen check in the getter.
        /// </summary>
        private static readonly object dbLock = new object();
        /// <summary>
        /// Null until Db is first read. After that it is only replaced when the computed file path
        /// no longer matches its DatabasePath.
        /// </summary>
        private static SQLiteConnection connection;

        /// <summary>
        /// The shared connection, opened again when the app's folder has changed.
        /// </summary>
        private static SQLiteConnection Db
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "jaldania.db3");
                // The path is worked out again on every access. A new connection opens only on
                // first use or when the folder path differs from the open connection's.
                if (connection == null || connection.DatabasePath != path)
                {
                    connection = new SQLiteConnection(path);
                }
                return connection;
            }
        }

        /// <summary>
        /// Creates the tables that are missing.
        /// </summary>
        public void ManageDatabase()
        {
            lock (dbLock)
            {
                // The tables are created in three calls, one per group of entity types. Tables
                // that already exist stay in place, so calling this on every start keeps the
                // stored rows.
                Db.CreateTables(CreateFlags.None, typeof(ClientSession), typeof(ClientSessionType), typeof(ClientPresentation),
                    typeof(ClientCommittee), typeof(ClientAffiliatedEvent), typeof(ClientRoom), typeof(ClientAbstract),
                    typeof(ClientPeople), typeof(ClientLinkedPeople), typeof(ClientExhibitor));
                Db.CreateTables(CreateFlags.None, typeof(ClientGVExhibitor), typeof(ClientRoadmap), typeof(ClientRoadmapSession),
                    typeof(ClientTimeSlot), typeof(ClientFloorPlan), typeof(ClientSatellite), typeof(ClientGeneralInfo),
                    typeof(ClientNews), typeof(ClientBookmark), typeof(DataStatusProperty));
                Db.CreateTables(CreateFlags.None, typeof(ClientContact), typeof(ClientXmppMessage));
            }
        }

        private List<T> GetAll<T>() where T : new()
        {
            // Table<T>() is a lazy query, so ToList runs it while the lock is still held. A query
            // returned unevaluated would run later, outside the lock.
            lock (dbLock) { return Db.Table<T>().ToList(); }
        }

        private void DeleteAll<T>()
        {
            lock (dbLock) { Db.DeleteAll<T>(); }
        }

        private void SaveAll<T>(IEnumerable<T> items)
        {
            // InsertAll only inserts and never updates. To replace a table's contents, call the
            // matching Delete method first.
            lock (dbLock) { Db.InsertAll(items); }
        }

        private void Update(object item)
        {
            // The row is matched by the item's primary key. If no row has that key, nothing is
            // written.
            lock (dbLock) { Db.Update(item); }
        }

        /// <summary>
        /// Inserts a row with no ID yet, updates the row of a known one.
        /// </summary>
        private void Save(IClientEntity item, int id)
        {
            lock (dbLock)
            {
                // id only picks the branch. Update still writes the row named by the item's own
                // primary key. For example, SaveContact with ID 0 inserts, and with ID 7 it
                // updates.
                if (id == 0)
                    Db.Insert(item);
                else
                    Db.Update(item);
            }
        }

        /// <summary>
        /// Each table gets the same set of calls: GetAll reads every row, Delete empties the table,
        /// and Save inserts the given list.
        /// </summary>
        public IEnumerable<ClientSession> GetAllSessions() { return GetAll<ClientSession>(); }
        public void DeleteSessions() { DeleteAll<ClientSession>(); }
        public void SaveSessions(IEnumerable<ClientSession> items) { SaveAll(items); }
        public void UpdateSession(ClientSession item) { Update(item); }

        public IEnumerable<ClientSessionType> GetAllSessionType() { return GetAll<ClientSessionType>(); }
        public void DeleteSessionType() { DeleteAll<ClientSessionType>(); }
        public void SaveSessionsTypes(IEnumerable<ClientSessionType> items) { SaveAll(items); }

        public IEnumerable<ClientPresentation> GetAllPresentation() { return GetAll<ClientPresentation>(); }
        public void DeletePresentations() { DeleteAll<ClientPresentation>(); }
        public void SavePresentations(IEnumerable<ClientPresentation> items) { SaveAll(items); }

        public IEnumerable<ClientCommittee> GetAllCommittee() { return GetAll<ClientCommittee>(); }
        public void DeleteCommittee() { DeleteAll<ClientCommittee>(); }
        public void SaveCommittee(IEnumerable<ClientCommittee> items) { SaveAll(items); }

        public IEnumerable<ClientAffiliatedEvent> GetAllEvents() { return GetAll<ClientAffiliatedEvent>(); }
        public void DeleteEvents() { DeleteAll<ClientAffiliatedEvent>(); }
        public void SaveEvents(IEnumerable<ClientAffiliatedEvent> items) { SaveAll(items); }

        public IEnumerable<ClientRoom> GetAllRooms() { return GetAll<ClientRoom>(); }
        public void DeleteRooms() { DeleteAll<ClientRoom>(); }
        public void SaveRooms(IEnumerable<ClientRoom> items) { SaveAll(items); }

        public IEnumerable<ClientAbstract> GetAllAbstracts() { return GetAll<ClientAbstract>(); }
        public void DeleteAbstract() { DeleteAll<ClientAbstract>(); }
        public void SaveAbstracts(IEnumerable<ClientAbstract> items) { SaveAll(items); }
        public void UpdateAbstract(ClientAbstract item) { Update(item); }

        public ClientAbstract GetAbstract(int id)
        {
            // Find looks up the primary key and returns null when no row matches.
            lock (dbLock) { return Db.Find<ClientAbstract>(id); }
        }

        public ClientAbstract GetAbstractByAbsno(int absno)
        {
            // Matches the AbstractId column rather than the primary key. The Where becomes a SQL
            // filter, and the first match or null is returned.
            lock (dbLock) { return Db.Table<ClientAbstract>().Where(a => a.AbstractId == absno).FirstOrDefault(); }
        }

        public IEnumerable<ClientPeople> GetAllPeople() { return GetAll<ClientPeople>(); }
        public void DeletePeople() { DeleteAll<ClientPeople>(); }
        public void SavePeoples(IEnumerable<ClientPeople> items) { SaveAll(items); }

        public IEnumerable<ClientLinkedPeople> GetAllLinkedPeople() { return GetAll<ClientLinkedPeople>(); }
        public void DeleteLinkedPeople() { DeleteAll<ClientLinkedPeople>(); }
        public void SaveLinkPeoples(IEnumerable<ClientLinkedPeople> items) { SaveAll(items); }

        public IEnumerable<ClientExhibitor> GetAllExhibitor() { return GetAll<ClientExhibitor>(); }
        public void DeleteExhibitors() { DeleteAll<ClientExhibitor>(); }
        public void SaveExhibitors(IEnumerable<ClientExhibitor> items) { SaveAll(items); }
        public void UpdateExhibitor(ClientExhibitor item) { Update(item); }

        public IEnumerable<ClientGVExhibitor> GetAllClientGVExhibitor() { return GetAll<ClientGVExhibitor>(); }
        public void DeleteAllGVExhibitor() { DeleteAll<ClientGVExhibitor>(); }
        public void SaveGVExhibitor(IEnumerable<ClientGVExhibitor> items) { SaveAll(items); }

        public IEnumerable<ClientRoadmap> GetAllRoadmap() { return GetAll<ClientRoadmap>(); }
        public void DeleteRoadmap() { DeleteAll<ClientRoadmap>(); }
        public void SaveRoadmaps(IEnumerable<ClientRoadmap> items) { SaveAll(items); }

        public IEnumerable<ClientRoadmapSession> GetAllRoadmapSession() { return GetAll<ClientRoadmapSession>(); }
        public void DeleteRoadmapSession() { DeleteAll<ClientRoadmapSession>(); }
        public void SaveRoadmapSessions(IEnumerable<ClientRoadmapSession> items) { SaveAll(items); }

        public IEnumerable<ClientTimeSlot> GetAllTimeSlots() { return GetAll<ClientTimeSlot>(); }
        public void DeleteTimeSlots() { DeleteAll<ClientTimeSlot>(); }
        public void SaveTimeSlots(IEnumerable<ClientTimeSlot> items) { SaveAll(items); }

        public IEnumerable<ClientFloorPlan> GetAllFloorPlan() { return GetAll<ClientFloorPlan>(); }
        public void DeleteAllFloorPlan() { DeleteAll<ClientFloorPlan>(); }
        public void SaveFloorPlans(IEnumerable<ClientFloorPlan> items) { SaveAll(items); }

        public IEnumerable<ClientSatellite> GetAllSatellite() { return GetAll<ClientSatellite>(); }
        public void DeleteAllSatellite() { DeleteAll<ClientSatellite>(); }
        public void SaveSatellite(IEnumerable<ClientSatellite> items) { SaveAll(items); }

        public IEnumerable<ClientGeneralInfo> GetAllClientGeneralInfo() { return GetAll<ClientGeneralInfo>(); }
        public void DeleteAllGeneralInfo() { DeleteAll<ClientGeneralInfo>(); }
        public void SaveGeneralInfo(IEnumerable<ClientGeneralInfo> items) { SaveAll(items); }

        public IEnumerable<ClientNews> GetAllClientNews() { return GetAll<ClientNews>(); }
        public void DeleteAllNews() { DeleteAll<ClientNews>(); }
        public void SaveNews(IEnumerable<ClientNews> items) { SaveAll(items); }
        public void UpdateNews(ClientNews item) { Update(item); }

        public IEnumerable<ClientBookmark> GetAllClientBookmark() { return GetAll<ClientBookmark>(); }
        /// <summary>
        /// Always inserts, even when an equal bookmark is already stored. SearchBookmark is the way
        /// to find an existing one.
        /// </summary>
        public void AddBookmark(ClientBookmark item) { Save(item, 0); }

        public void RemoveBookmark(ClientBookmark item)
        {
            // The row is removed by the bookmark's primary key.
            lock (dbLock) { Db.Delete(item); }
        }

        /// <summary>
        /// The stored bookmark of the same type and item, or null.
        /// </summary>
        public ClientBookmark SearchBookmark(ClientBookmark item)
        {
            lock (dbLock)
            {
                // Matches on both BookmarkType and BookmarkId, so the same ID under two types
                // counts as two bookmarks. item must not be null.
                return Db.Table<ClientBookmark>().Where(b => b.BookmarkType == item.BookmarkType && b.BookmarkId == item.BookmarkId).FirstOrDefault();
            }
        }

        public DataStatusProperty getPropertyByKey(PropertyKey key)
        {
            // Returns the first row with this key, or null when the property was never saved.
            lock (dbLock) { return Db.Table<DataStatusProperty>().Where(p => p.PropertyKey == key).FirstOrDefault(); }
        }

        /// <summary>
        /// Always inserts. Use UpdateProperty for a row that getPropertyByKey already returned.
        /// </summary>
        public void SaveProperty(DataStatusProperty property) { Save(property, 0); }
        public void UpdateProperty(DataStatusProperty property) { Update(property); }

        public IEnumerable<ClientContact> GetAllContacts() { return GetAll<ClientContact>(); }
        /// <summary>
        /// A contact with ID 0 is inserted. Any other ID updates that contact's stored row.
        /// </summary>
        public void SaveContact(ClientContact contact) { Save(contact, contact.ID); }

        public void DeleteContact(ClientContact contact)
        {
            lock (dbLock) { Db.Delete(contact); }
        }

        public IEnumerable<ClientXmppMessage> GetAllXmppMessages() { return GetAll<ClientXmppMessage>(); }
        /// <summary>
        /// Same insert-or-update rule as contacts, driven by the message's ID.
        /// </summary>
        public void SaveXmppMessage(ClientXmppMessage message) { Save(message, message.ID); }
    }
}
