/*
 * Fills the shared ClientDataContext singleton from DataManager, one entity group per Load method.
 * The constructor runs ManageDatabase first, so creating a loader can already throw. Every step
 * holds one static lock. A failure in a load step is rethrown as UncompleteLoadException, and a
 * WebServiceNotWorkingException during database setup becomes UncompleteUpdateException. Each Load
 * method replaces context lists with fresh List copies rather than merging, and no Load method
 * here depends on another having run first.
 */
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.DataAccessLayer;
using JALDANIA.Mobile.Data.Domain;
using System;
using System.Collections.Generic;

namespace JALDANIA.Mobile.Core
{
    public class LoaderControler
    {
        /// <summary>
        /// Being static, it serializes database setup and every load across all LoaderControler
        /// instances in the process, not only within one.
        /// </summary>
        private static Object locker = new Object();

        /// <summary>
        /// Each loader owns its own DataManager; only the lock is shared.
        /// </summary>
        private DataManager dtMgr = new DataManager();

        public LoaderControler()
        {
            // Runs before any Load call is possible, so a failed setup surfaces as
            // UncompleteUpdateException from the constructor itself.
            ManageDatabase();
        }

        #region Charging Database

        public void ManageDatabase()
        {
            lock (locker)
            {
                try
                {
                    // Only WebServiceNotWorkingException is translated here; any other exception
                    // passes through unchanged.
                    dtMgr.ManageDatabase();
                }
                catch(WebServiceNotWorkingException e)
                {
                    throw new UncompleteUpdateException("create database exception", e);
                }
            }
        }

        public void LoadRoom()
        {
            lock(locker)
            {
                try
                {
                    // The result is copied into a new list, so later edits to the context list do
                    // not touch what DataManager returned. The assignment happens only after the
                    // copy succeeds, so on failure the previous list stays in place. A null result
                    // makes the List constructor throw ArgumentNullException, which the catch
                    // below wraps.
                    ClientDataContext.Instance.Rooms = new List<ClientRoom>(this.dtMgr.GetAllRooms());
                }
                catch(Exception e)
                {
                    // Catches every exception type, so callers only need to handle
                    // UncompleteLoadException. The cause is kept as InnerException.
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        /// <summary>
        /// Loads sessions, presentations, session types and committees in that order, each under
        /// its own lock. If a later step fails, the earlier lists have already been replaced and
        /// stay that way. Another thread can also take the lock between steps.
        /// </summary>
        public void LoadSession()
        {
            // Session
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Sessions = new List<ClientSession>(this.dtMgr.GetAllSessions());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
            // Presentation
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Presentations = new List<ClientPresentation>(this.dtMgr.GetAllPresentation());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
            // Session Type
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.SessionsTypes = new List<ClientSessionType>(this.dtMgr.GetAllSessionType());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
            // Committee
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Committees = new List<ClientCommittee>(this.dtMgr.GetAllCommittee());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }


        public void LoadAbstract()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Abstracts = new List<ClientAbstract>(this.dtMgr.GetAllAbstracts());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadPeople()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.People = new List<ClientPeople>(this.dtMgr.GetAllPeople());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
            // LinkedPeople is loaded under a separate lock after People. If this step fails, the
            // new People list stays.
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.LinkedPeople = new List<ClientLinkedPeople>(this.dtMgr.GetAllLinkedPeople());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadExhibitor()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Exhibitors = new List<ClientExhibitor>(this.dtMgr.GetAllExhibitor());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadRoadmap()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Roadmap = new List<ClientRoadmap>(this.dtMgr.GetAllRoadmap());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
            // Same two-step pattern: Roadmap first, then RoadmapSession. A failure here leaves the
            // new Roadmap list in place.
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.RoadmapSession = new List<ClientRoadmapSession>(this.dtMgr.GetAllRoadmapSession());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadAffiliatedEvent()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.AffiliatedEvent = new List<ClientAffiliatedEvent>(this.dtMgr.GetAllEvents());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        /// <summary>
        /// This and the single-step loaders below follow the LoadRoom pattern: one lock, one list
        /// replacement and one wrapped failure.
        /// </summary>
        public void LoadTimeSlots()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.TimeSlots = new List<ClientTimeSlot>(this.dtMgr.GetAllTimeSlots());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }


        public void LoadFloorPlan()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.FloorPlans = new List<ClientFloorPlan>(this.dtMgr.GetAllFloorPlan());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadSatellite()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.Satellites = new List<ClientSatellite>(this.dtMgr.GetAllSatellite());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadGVExhibitor()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.GVExhibitors = new List<ClientGVExhibitor>(this.dtMgr.GetAllClientGVExhibitor());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadGeneralInformation()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.GeneralInfos = new List<ClientGeneralInfo>(this.dtMgr.GetAllClientGeneralInfo());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }

        public void LoadNews()
        {
            lock (locker)
            {
                try
                {
                    ClientDataContext.Instance.News = new List<ClientNews>(this.dtMgr.GetAllClientNews());
                }
                catch (Exception e)
                {
                    throw new UncompleteLoadException("charging exception", e);
                }
            }
        }
        #endregion
    }
}
