/*
 * Keeps the app's in-memory lists in ClientDataContext and the local database in step for
 * sessions, people, exhibitors, rooms, news and other conference data, and stores a few key/value
 * settings such as the last update day and chat credentials. Most data kinds have a stream
 * overload, which deserializes a bundled asset, and a parameterless overload, which fetches from
 * the web service. Both end in a private Mount method that converts the items, rewrites the
 * matching table and then assigns the list in ClientDataContext. When the web service throws
 * WebServiceNotWorkingException, the parameterless overloads fall back to rows already in the
 * database, mostly only for lists that are still null. Every call site of a Mount method here,
 * every database fallback and every property read or write runs under one static lock, and the
 * DataManager and asset consumer are static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using JALDANIA.Mobile.Data.Domain.Collection;
using JALDANIA.Mobile.Data.Domain;
using JALDANIA.Mobile.Core.DataAccessLayer;
using JALDANIA.Mobile.Core.Context;
using System.Linq;

namespace JALDANIA.Mobile.Core
{
    public class UpdateControler
    {
        /// <summary>
        /// Static, so one lock is shared by every UpdateControler instance and by the static
        /// methods; it serializes the database writes and the ClientDataContext assignments made in
        /// this class.
        /// </summary>
        private static object locker = new object();
        /// <summary>
        /// One DataManager serves all instances and the static property methods; each use of it in
        /// this class happens inside locker.
        /// </summary>
        private static DataManager dtMgr = new DataManager();
        private static JaldaniaMobileAssetConsumer assetConsumer = new JaldaniaMobileAssetConsumer();
        /// <summary>
        /// Per-instance web service client; the parameterless update methods call it before taking
        /// locker, so the lock is held only while mounting or falling back, not during the request.
        /// </summary>
        private JaldaniaMobileWebserviceConsumer wsConsumer;

        /// <summary>
        /// Only the web service client is created per instance; the lock, DataManager and asset
        /// consumer already exist as statics.
        /// </summary>
        public UpdateControler()
        {
            wsConsumer = new JaldaniaMobileWebserviceConsumer();
        }

        #region LoginPage
        /// <summary>
        /// Static and usable without an instance; only WebServiceNotWorkingException is swallowed,
        /// so any other failure from DataManager.ManageDatabase reaches the caller.
        /// </summary>
        public static void ManageDatabase()
        {
            lock (locker)
            {
                try
                {
                    dtMgr.ManageDatabase();
                }
                catch (WebServiceNotWorkingException) { }
            }
        }
        #endregion

        #region Sessions

        /// <summary>
        /// Stream overloads hold the lock for both parsing and mounting. Any exception, whether
        /// from deserializing or from the database writes inside the Mount method, is swallowed and
        /// the in-memory list is replaced by an empty one; the catch itself does not touch the
        /// database table.
        /// </summary>
        public void UpdateSession(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountSessionData(assetConsumer.consume<SessionCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Sessions = new List<ClientSession>(); }
            }
        }

        public void UpdateSessionsTypes(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountSessionTypeData(assetConsumer.consume<SessionTypeCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.SessionsTypes = new List<ClientSessionType>(); }
            }
        }

        public void UpdatePresentation(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountPresentationsData(assetConsumer.consume<PresentationCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Presentations = new List<ClientPresentation>(); }
            }
        }

        /// <summary>
        /// Fetches all four collections before mounting any, so a web service failure on any of the
        /// four requests leaves every list and table as it was. Exceptions other than
        /// WebServiceNotWorkingException, including failures inside a Mount method, are not caught
        /// here and reach the caller.
        /// </summary>
        public void UpdateSession()
        {
            try
            {
                SessionCollection sessions = wsConsumer.consumeSession();
                SessionTypeCollection sessionsTypes = wsConsumer.consumeSessionTypes();
                PresentationCollection presentations = wsConsumer.consumePresentations();
                CommitteeCollection committees = wsConsumer.consumeCommittee();
                lock (locker)
                {
                    // Mounted in a fixed order; if one Mount throws, the collections before it are
                    // already saved and assigned and the ones after it are not.
                    MountSessionData(sessions);
                    MountSessionTypeData(sessionsTypes);
                    MountPresentationsData(presentations);
                    MountCommitteeData(committees);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    // All four lists are reloaded from the database when any one is null, which
                    // also replaces the ones that were already loaded. When all four are present
                    // the in-memory data is kept as is, even when the database holds different
                    // rows.
                    if (ClientDataContext.Instance.Sessions == null || ClientDataContext.Instance.SessionsTypes == null ||
                        ClientDataContext.Instance.Presentations == null || ClientDataContext.Instance.Committees == null)
                    {
                        // Each list is a new List built from what DataManager returns, so
                        // ClientDataContext does not share the returned collection.
                        ClientDataContext.Instance.Sessions = new List<ClientSession>(dtMgr.GetAllSessions());
                        ClientDataContext.Instance.SessionsTypes = new List<ClientSessionType>(dtMgr.GetAllSessionType());
                        ClientDataContext.Instance.Presentations = new List<ClientPresentation>(dtMgr.GetAllPresentation());
                        ClientDataContext.Instance.Committees = new List<ClientCommittee>(dtMgr.GetAllCommittee());
                    }
                }
            }
        }
        #endregion

        #region Affiliated Event

        public void UpdateAffiliatedEvent(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountAffiliatedEventData(assetConsumer.consume<AffiliatedEventCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.AffiliatedEvent = new List<ClientAffiliatedEvent>(); }
            }
        }

        /// <summary>
        /// Unlike most fallbacks here, this one reloads events from the database without a null
        /// check, replacing any list already in memory.
        /// </summary>
        public void UpdateAffiliatedEvent()
        {
            try
            {
                AffiliatedEventCollection events = wsConsumer.consumeAffiliatedEvent();
                lock (locker)
                {
                    MountAffiliatedEventData(events);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    ClientDataContext.Instance.AffiliatedEvent = new List<ClientAffiliatedEvent>(dtMgr.GetAllEvents());
                }
            }
        }
        #endregion

        #region Room

        public void UpdateRoom(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    // Rooms are deserialized straight into ClientRoom, so MountRoomData stores
                    // them without a conversion step.
                    MountRoomData(assetConsumer.consumeJson<ClientRoom>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Rooms = new List<ClientRoom>(); }
            }
        }

        public void UpdateRoom() 
        {
            try
            {
                IEnumerable<ClientRoom> rooms = wsConsumer.consumeRooms();
                lock (locker)
                {
                    MountRoomData(rooms);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    // Only a null list is filled from the database; an existing list is kept,
                    // including an empty one left by a failed stream load, so such a list stays
                    // empty after a web failure.
                    if (ClientDataContext.Instance.Rooms == null)
                    {
                        ClientDataContext.Instance.Rooms = new List<ClientRoom>(dtMgr.GetAllRooms());
                    }
                }
            }
        }
        #endregion

        #region Abstract

        public void UpdateAbstracts(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountAbstractData(assetConsumer.consumeJson<ClientAbstract>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Abstracts = new List<ClientAbstract>(); }
            }
        }

        public void UpdateAbstracts()
        {
            try
            {
                IEnumerable<ClientAbstract> abstracts = wsConsumer.consumeAbstract();
                lock (locker)
                {
                    MountAbstractData(abstracts);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.Abstracts == null)
                    {
                        ClientDataContext.Instance.Abstracts = new List<ClientAbstract>(dtMgr.GetAllAbstracts());
                    }
                }
            }
        }
        #endregion

        #region People

        public void UpdatePeoples(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    // People and linked people are loaded from separate assets; a failure in one
                    // empties only that list.
                    MountPeopleData(assetConsumer.consumeJson<ClientPeople>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.People = new List<ClientPeople>(); }
            }
        }

        public void UpdateLinkedPeoples(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountLinkedPeopleData(assetConsumer.consumeJson<ClientLinkedPeople>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.LinkedPeople = new List<ClientLinkedPeople>(); }
            }
        }


        /// <summary>
        /// Both people lists are fetched before either is mounted, so a failure on the second
        /// request mounts neither.
        /// </summary>
        public void UpdatePeoples()
        {
            try
            {
                IEnumerable<ClientPeople> peoples = wsConsumer.consumePeople();
                IEnumerable<ClientLinkedPeople> linkedPeoples = wsConsumer.consumeLinkedPeople();
                lock (locker)
                {
                    // If MountPeopleData throws, linked people are not mounted and the exception
                    // leaves this method.
                    MountPeopleData(peoples);
                    MountLinkedPeopleData(linkedPeoples);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    // Both people lists are reloaded when either is null.
                    if (ClientDataContext.Instance.People == null || ClientDataContext.Instance.LinkedPeople == null)
                    {
                        ClientDataContext.Instance.People = new List<ClientPeople>(dtMgr.GetAllPeople());
                        ClientDataContext.Instance.LinkedPeople = new List<ClientLinkedPeople>(dtMgr.GetAllLinkedPeople());
                    }
                }
            }
        }
        #endregion

        #region Exhibitor

        public void UpdateExhibitors(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    // The exhibitor asset goes through consume rather than consumeJson and is
                    // typed as a sequence of ClientExhibitor, which MountExhibitorData then wraps
                    // again.
                    MountExhibitorData(assetConsumer.consume<IEnumerable<ClientExhibitor>>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Exhibitors = new List<ClientExhibitor>(); }
            }
        }

        public void UpdateExhibitors()
        {
            try
            {
                IEnumerable<ClientExhibitor> Exhibitors = wsConsumer.consumeExhibitor();
                lock (locker)
                {
                    MountExhibitorData(Exhibitors);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.Exhibitors == null)
                    {
                        ClientDataContext.Instance.Exhibitors = new List<ClientExhibitor>(dtMgr.GetAllExhibitor());
                    }
                }
            }
        }

        #endregion

        #region Global Village Exhibitor

        /// <summary>
        /// No stream overload exists for these; global village exhibitors come only from the web
        /// service or, when it is unreachable, from the database.
        /// </summary>
        public void UpdateGVExhibitors()
        {
            try
            {
                IEnumerable<ClientGVExhibitor> gvExhibitors = wsConsumer.consumeGVExhibitor();
                lock (locker)
                {
                    MountGVExhibitorData(gvExhibitors);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.GVExhibitors == null)
                    {
                        ClientDataContext.Instance.GVExhibitors = new List<ClientGVExhibitor>(dtMgr.GetAllClientGVExhibitor());
                    }
                }
            }
        }

        #endregion

        #region Satellite

        public void UpdateSatellite()
        {
            try
            {
                // The service returns Satellite items; MountSatelliteData wraps each one in a
                // ClientSatellite before saving.
                IEnumerable<Satellite> satellites = wsConsumer.consumeSatellite();
                lock (locker)
                {
                    MountSatelliteData(satellites);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.Satellites == null)
                        ClientDataContext.Instance.Satellites = new List<ClientSatellite>(dtMgr.GetAllSatellite());
                }
            }
        }

        #endregion

        #region Roadmap

        public void UpdateRoadmap(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountRoadmapData(assetConsumer.consume<RoadmapCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.Roadmap = new List<ClientRoadmap>(); }
            }
        }


        public void UpdateRoadmapSession(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountRoadmapSessionData(assetConsumer.consume<RoadmapSessionCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.RoadmapSession = new List<ClientRoadmapSession>(); }
            }
        }

        /// <summary>
        /// Roadmaps and roadmap sessions are both fetched before either is mounted, so one failed
        /// request leaves both untouched.
        /// </summary>
        public void UpdateRoadmap()
        {
            try
            {
                RoadmapCollection roadmaps = wsConsumer.consumeRoadmap();
                RoadmapSessionCollection roadmapSession = wsConsumer.consumeRoadmapSession();
                lock (locker)
                {
                    MountRoadmapData(roadmaps);
                    MountRoadmapSessionData(roadmapSession);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.Roadmap == null || ClientDataContext.Instance.RoadmapSession == null)
                        ClientDataContext.Instance.Roadmap = new List<ClientRoadmap>(dtMgr.GetAllRoadmap());
                    ClientDataContext.Instance.RoadmapSession = new List<ClientRoadmapSession>(dtMgr.GetAllRoadmapSession());
                }
            }
        }
        #endregion

        #region TimeSlots

        public void UpdateTimeSlot(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountTimeSlotData(assetConsumer.consume<TimeSlotCollection>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.TimeSlots = new List<ClientTimeSlot>(); }
            }
        }

        public void UpdateTimeSlot()
        {
            try
            {
                TimeSlotCollection timeSlots = wsConsumer.consumeTimeSlot();
                lock (locker)
                {

                    MountTimeSlotData(timeSlots);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.TimeSlots == null)
                        ClientDataContext.Instance.TimeSlots = new List<ClientTimeSlot>(dtMgr.GetAllTimeSlots());
                }
            }
        }

        #endregion

        #region Floorplan
        public void UpdateFloorPlanData(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                }
                catch (Exception) { ClientDataContext.Instance.FloorPlans = new List<ClientFloorPlan>(); }
            }
        }
        public void UpdateFloorPlanData()
        {
            try
            {
                // Floor plans arrive as an IList that MountFloorPlanData saves and assigns without
                // converting or copying.
                IList<ClientFloorPlan> floorplanList = wsConsumer.consumeFloorPlan();
                lock (locker)
                {
                    MountFloorPlanData(floorplanList);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.FloorPlans == null)
                        ClientDataContext.Instance.FloorPlans = new List<ClientFloorPlan>(dtMgr.GetAllFloorPlan());
                }
            }
        }
        #endregion

        #region Profile

        /// <summary>
        /// Returns the profile id from the web service, or 0 when the service is unreachable; other
        /// exceptions reach the caller. The value is not stored here; SetProfileId does that.
        /// </summary>
        public int UpdateProfileId(string username, string Password)
        {
            try
            {
                return wsConsumer.invokeProfile(username, Password);
            }
            catch (WebServiceNotWorkingException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns null when the service is unreachable, so callers must check before reading the
        /// result; other exceptions reach the caller.
        /// </summary>
        public ProfileInfo GetProfileInfo(string username, string Password)
        {
            try
            {
                return wsConsumer.invokeProfileInfo(username, Password);
            }
            catch (WebServiceNotWorkingException)
            {
                return null;
            }
        }

        #endregion

        #region GeneralInfo

        public void UpdateGeneralInfo(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountGeneralInfo(assetConsumer.consumeJson<ClientGeneralInfo>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.GeneralInfos = new List<ClientGeneralInfo>(); }
            }
        }

        public void UpdateGeneralInfo()
        {
            try
            {
                IEnumerable<ClientGeneralInfo> GeneralInfos = wsConsumer.consumeGeneralInfo();
                lock (locker)
                {
                    MountGeneralInfo(GeneralInfos);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.GeneralInfos == null)
                    {
                        ClientDataContext.Instance.GeneralInfos = new List<ClientGeneralInfo>(dtMgr.GetAllClientGeneralInfo());
                    }
                }
            }
        }

        /// <summary>
        /// The stream load also goes through MountNews, so read flags already in memory carry over
        /// to the asset's items.
        /// </summary>
        public void UpdateNews(System.IO.Stream stream)
        {
            lock (locker)
            {
                try
                {
                    MountNews(assetConsumer.consumeJson<ClientNews>(stream));
                }
                catch (Exception) { ClientDataContext.Instance.News = new List<ClientNews>(); }
            }
        }

        public void UpdateNews()
        {
            try
            {
                IEnumerable<ClientNews> News = wsConsumer.consumeNews();
                lock (locker)
                {
                    MountNews(News);
                }
            }
            catch (WebServiceNotWorkingException)
            {
                lock (locker)
                {
                    if (ClientDataContext.Instance.News == null)
                    {
                        ClientDataContext.Instance.News = new List<ClientNews>(dtMgr.GetAllClientNews());
                    }
                }
            }
        }

        #endregion

        #region Data Mounting

        /// <summary>
        /// Each Mount method follows the same order: convert the items, delete the table, save the
        /// new rows, then publish the list. A failure after the delete leaves the table empty while
        /// the old list is still in memory.
        /// </summary>
        private void MountSessionData(SessionCollection sessions)
        {
            // Items are converted before the table is deleted, so a failing constructor throws
            // while the old rows are still in place.
            IList<ClientSession> clientSessions = new List<ClientSession>();
            foreach (Session session in sessions)
            {
                clientSessions.Add(new ClientSession(session));
            }
            dtMgr.DeleteSessions();
            dtMgr.SaveSessions(clientSessions);
            // The list that was saved is the one assigned; no copy is made.
            ClientDataContext.Instance.Sessions = clientSessions;
        }

        private void MountAffiliatedEventData(AffiliatedEventCollection items)
        {
            IList<ClientAffiliatedEvent> clientAffiliatedEvent = new List<ClientAffiliatedEvent>();
            foreach (AffiliatedEvent evt in items)
            {
                clientAffiliatedEvent.Add(new ClientAffiliatedEvent(evt));
            }
            dtMgr.DeleteEvents();
            dtMgr.SaveEvents(clientAffiliatedEvent);
            ClientDataContext.Instance.AffiliatedEvent = clientAffiliatedEvent;
        }

        private void MountRoomData(IEnumerable<ClientRoom> rooms)
        {
            // The sequence is enumerated twice, once by SaveRooms and once for the copy below, so
            // it must yield the same rooms both times for the table and the list to match.
            dtMgr.DeleteRooms();
            dtMgr.SaveRooms(rooms);
            // The assigned list is a new List, separate from the collection the caller passed.
            ClientDataContext.Instance.Rooms = new List<ClientRoom>(rooms);
        }

        private void MountSessionTypeData(SessionTypeCollection sessionsTypes)
        {
            IList<ClientSessionType> clientSessionTypes = new List<ClientSessionType>();
            foreach (SessionType type in sessionsTypes)
            {
                clientSessionTypes.Add(new ClientSessionType(type));
            }
            dtMgr.DeleteSessionType();
            dtMgr.SaveSessionsTypes(clientSessionTypes);
            ClientDataContext.Instance.SessionsTypes = clientSessionTypes;
        }

        private void MountCommitteeData(CommitteeCollection committees)
        {
            IList<ClientCommittee> clientCommittees = new List<ClientCommittee>();
            foreach (Committee committee in committees)
            {
                clientCommittees.Add(new ClientCommittee(committee));
            }
            dtMgr.DeleteCommittee();
            dtMgr.SaveCommittee(clientCommittees);
            ClientDataContext.Instance.Committees = clientCommittees;
        }

        private void MountPresentationsData(PresentationCollection items)
        {
            IList<ClientPresentation> presentations = new List<ClientPresentation>();
            foreach (Presentation presentation in items)
            {
                presentations.Add(new ClientPresentation(presentation));
            }
            dtMgr.DeletePresentations();
            dtMgr.SavePresentations(presentations);
            ClientDataContext.Instance.Presentations = presentations;
        }

        private void MountAbstractData(IEnumerable<ClientAbstract> abstracts)
        {
            dtMgr.DeleteAbstract();
            dtMgr.SaveAbstracts(abstracts);
            ClientDataContext.Instance.Abstracts = new List<ClientAbstract>(abstracts);
        }

        private void MountPeopleData(IEnumerable<ClientPeople> peoples)
        {
            dtMgr.DeletePeople();
            dtMgr.SavePeoples(peoples);
            ClientDataContext.Instance.People = new List<ClientPeople>(peoples);
        }

        private void MountLinkedPeopleData(IEnumerable<ClientLinkedPeople> items)
        {
            dtMgr.DeleteLinkedPeople();
            dtMgr.SaveLinkPeoples(items);
            ClientDataContext.Instance.LinkedPeople = new List<ClientLinkedPeople>(items);
        }

        private void MountExhibitorData(IEnumerable<ClientExhibitor> exhibitors)
        {
            IList<ClientExhibitor> clientExhibitor = new List<ClientExhibitor>();
            // The foreach casts each item to Exhibitor and builds a new ClientExhibitor from it,
            // so the assigned list holds new objects rather than the caller's items.
            foreach (Exhibitor info in exhibitors)
            {
                clientExhibitor.Add(new ClientExhibitor(info));
            }
            dtMgr.DeleteExhibitors();
            dtMgr.SaveExhibitors(clientExhibitor);
            ClientDataContext.Instance.Exhibitors = clientExhibitor;
        }

        /// <summary>
        /// Public and takes no lock itself; the calls in this class hold locker around it.
        /// </summary>
        public void MountRoadmapData(RoadmapCollection items)
        {
            IList<ClientRoadmap> clientRoadmap = new List<ClientRoadmap>();
            foreach (Roadmap road in items)
            {
                clientRoadmap.Add(new ClientRoadmap(road));
            }
            dtMgr.DeleteRoadmap();
            dtMgr.SaveRoadmaps(clientRoadmap);
            ClientDataContext.Instance.Roadmap = clientRoadmap;
        }

        private void MountRoadmapSessionData(RoadmapSessionCollection items)
        {
            IList<ClientRoadmapSession> clientRoadmapSession = new List<ClientRoadmapSession>();
            foreach (RoadmapSession road in items)
            {
                clientRoadmapSession.Add(new ClientRoadmapSession(road));
            }
            dtMgr.DeleteRoadmapSession();
            dtMgr.SaveRoadmapSessions(clientRoadmapSession);
            ClientDataContext.Instance.RoadmapSession = clientRoadmapSession;
        }

        private void MountGVExhibitorData(IEnumerable<ClientGVExhibitor> items)
        {
            IList<ClientGVExhibitor> clientGVExhibitor = new List<ClientGVExhibitor>();
            // Same wrapping as exhibitors: each item is cast to GVExhibitor and rebuilt as a new
            // ClientGVExhibitor.
            foreach (GVExhibitor info in items)
            {
                clientGVExhibitor.Add(new ClientGVExhibitor(info));
            }
            dtMgr.DeleteAllGVExhibitor();
            dtMgr.SaveGVExhibitor(clientGVExhibitor);
            ClientDataContext.Instance.GVExhibitors = clientGVExhibitor;
        }

        private void MountTimeSlotData(TimeSlotCollection items)
        {
            IList<ClientTimeSlot> clientTimeSlot = new List<ClientTimeSlot>();
            foreach (TimeSlot slot in items)
            {
                clientTimeSlot.Add(new ClientTimeSlot(slot));
            }
            dtMgr.DeleteTimeSlots();
            dtMgr.SaveTimeSlots(clientTimeSlot);
            ClientDataContext.Instance.TimeSlots = clientTimeSlot;
        }

        private void MountFloorPlanData(IList<ClientFloorPlan> items)
        {
            dtMgr.DeleteAllFloorPlan();
            dtMgr.SaveFloorPlans(items);
            // The caller's list itself is assigned, so later changes to that list object show up
            // in ClientDataContext.
            ClientDataContext.Instance.FloorPlans = items;
        }

        private void MountSatelliteData(IEnumerable<Satellite> items)
        {
            IList<ClientSatellite> clientSatellite = new List<ClientSatellite>();
            foreach (Satellite satellite in items)
            {
                clientSatellite.Add(new ClientSatellite(satellite));
            }
            dtMgr.DeleteAllSatellite();
            dtMgr.SaveSatellite(clientSatellite);
            ClientDataContext.Instance.Satellites = clientSatellite;
        }

        private void MountGeneralInfo(IEnumerable<ClientGeneralInfo> items)
        {
            dtMgr.DeleteAllGeneralInfo();
            dtMgr.SaveGeneralInfo(items);
            ClientDataContext.Instance.GeneralInfos = new List<ClientGeneralInfo>(items);
        }

        private void MountNews(IEnumerable<ClientNews> items)
        {
            // On the first load there is no previous list, so every item keeps the MarkAsRead
            // value it arrived with.
            if (ClientDataContext.Instance.News != null)
            {
                // Only read items are carried over; an item that is unread in memory never clears
                // a flag set in the incoming data.
                List<ClientNews> existingRead = ClientDataContext.Instance.News.Where(n => n.MarkAsRead).ToList();
                foreach (ClientNews news in existingRead)
                {
                    // Linear search per read item, so cost grows with read count times incoming
                    // count, and FirstOrDefault flags only the first incoming item with that id.
                    // Example: in memory id 5 is read and id 7 unread; incoming ids are 5 and 9.
                    // The new 5 becomes read, 9 keeps its incoming flag, and 7 is dropped.
                    ClientNews match = items.Where(t => t.NotificationId.Equals(news.NotificationId)).FirstOrDefault();
                    if (match != null)
                        match.MarkAsRead = news.MarkAsRead;
                }
            }
            // items is enumerated again by SaveNews and by the copy below, so the copied flags
            // survive only if it yields the same objects each time.
            dtMgr.DeleteAllNews();
            dtMgr.SaveNews(items);
            ClientDataContext.Instance.News = new List<ClientNews>(items);
        }

        #endregion

        #region DataStatus
        /// <summary>
        /// Compares only the day of the month. Example: stored 14 and today the 14th returns false
        /// in any month; stored 13 returns true. A missing property, a null or non-numeric value,
        /// or any exception also returns true.
        /// </summary>
        public static bool NeedToBeUpdated()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty lastUpdateDayProperty = dtMgr.getPropertyByKey(PropertyKey.LAST_UPDATE_DAY);
                    if (lastUpdateDayProperty == null || lastUpdateDayProperty.PropertyValue == null)
                    {
                        return true;
                    }
                    else
                    {
                        int lastUpdateDay;
                        if (Int32.TryParse(lastUpdateDayProperty.PropertyValue, out lastUpdateDay))
                        {
                            if (lastUpdateDay == DateTime.Today.Day)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        // Reached when the stored value does not parse as an integer.
                        return true;
                    }
                }
                catch { return true; }
            }
        }

        /// <summary>
        /// A missing LAST_UPDATE_DAY counts as an empty database; ValidateDataUpdating writes it,
        /// so this turns false only after that call has succeeded once. A read failure also returns
        /// true.
        /// </summary>
        public static bool EmptyDatabase()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty lastUpdateDayProperty = dtMgr.getPropertyByKey(PropertyKey.LAST_UPDATE_DAY);

                    if (lastUpdateDayProperty == null || lastUpdateDayProperty.PropertyValue == null)
                    {
                        return true;
                    }
                    else
                    {
                       return false;
                    }
                   
                   }
                
                catch { return true; }
            }
        }

        /// <summary>
        /// Three outcomes: the stored id, 0 when none is stored, and -1 when reading fails or the
        /// stored value is not an integer, since Int32.Parse throws there.
        /// </summary>
        public static int GetProfileId()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.PROFILE_ID);
                    if (info != null && info.PropertyValue != null)
                    {
                        return Int32.Parse(info.PropertyValue);
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception)
                { return -1; }
            }
        }

        /// <summary>
        /// An empty result means either no username is stored or reading failed; callers cannot
        /// tell which.
        /// </summary>
        public static string GetXmppUsername()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.XMPP_USERNAME);
                    if (info != null && info.PropertyValue != null)
                    {
                        return info.PropertyValue;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch { return ""; }
            }
        }

        /// <summary>
        /// Returns an empty string both when no password is stored and when reading fails.
        /// </summary>
        public static string GetXmppPassword()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.XMPP_PASSWORD);
                    if (info != null && info.PropertyValue != null)
                    {
                        return info.PropertyValue;
                    }
                    else
                    {
                        return "";
                    }
                }
                catch { return ""; }
            }
        }

        /// <summary>
        /// Writes only when no profile id is stored; an existing value is kept and the argument is
        /// then ignored. Any failure is swallowed.
        /// </summary>
        public void SetProfileId(int ProfileId)
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.PROFILE_ID);
                    if (info == null || info.PropertyValue == null)
                    {
                        // Stored as its decimal string, which GetProfileId reads back with
                        // Int32.Parse.
                        dtMgr.SaveProperty(new DataStatusProperty(PropertyKey.PROFILE_ID, ProfileId.ToString()));
                    }

                }
                catch {}
            }
        }

        /// <summary>
        /// Inserts the property when absent, otherwise updates the existing row in place; any
        /// failure is swallowed, so the caller gets no signal when nothing was saved.
        /// </summary>
        public void SetXmppUsername(string username)
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.XMPP_USERNAME);
                    if (info == null)
                    {
                        dtMgr.SaveProperty(new DataStatusProperty(PropertyKey.XMPP_USERNAME, username));
                    }
                    else
                    {
                        info.PropertyValue = username;
                        dtMgr.UpdateProperty(info);
                    }

                }
                catch { }
            }
        }

        /// <summary>
        /// Same insert-or-update as SetXmppUsername, with the same silent handling of failures.
        /// </summary>
        public void SetXmppPassword(string password)
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty info = dtMgr.getPropertyByKey(PropertyKey.XMPP_PASSWORD);
                    if (info == null)
                    {
                        dtMgr.SaveProperty(new DataStatusProperty(PropertyKey.XMPP_PASSWORD, password));
                    }
                    else
                    {
                        info.PropertyValue = password;
                        dtMgr.UpdateProperty(info);
                    }

                }
                catch { }
            }
        }

        /// <summary>
        /// Records today's day of the month under LAST_UPDATE_DAY, which NeedToBeUpdated compares
        /// and EmptyDatabase checks for. Any failure is swallowed, so the next check still reports
        /// the data as needing an update.
        /// </summary>
        public static void ValidateDataUpdating()
        {
            lock (locker)
            {
                try
                {
                    DataStatusProperty lastUpdateDayProperty = dtMgr.getPropertyByKey(PropertyKey.LAST_UPDATE_DAY);
                    if (lastUpdateDayProperty == null || lastUpdateDayProperty.PropertyValue == null)
                    {
                        dtMgr.SaveProperty(new DataStatusProperty(PropertyKey.LAST_UPDATE_DAY, DateTime.Today.Day.ToString()));
                    }
                    else
                    {
                        // The day is written as 1 to 31 in decimal, the same form Int32.TryParse
                        // reads back in NeedToBeUpdated.
                        lastUpdateDayProperty.PropertyValue = DateTime.Today.Day.ToString();
                        dtMgr.UpdateProperty(lastUpdateDayProperty);
                    }
                }
                catch { }
            }
        }

        #endregion
    }
}
