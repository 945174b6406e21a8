/*
 * Holds conference data (rooms, sessions, presentations, people, exhibitors and more) in one
 * lazily created shared instance, with lookup and search helpers that filter those lists with
 * LINQ. The constructor sets only the day filters, the search text and the breakdown criteria, so
 * every list stays null until assigned through its public setter. Many helpers wrap their query in
 * try/catch and return a placeholder object, an empty list or null when a list is null or nothing
 * matches, but several have no guard and throw instead. Links between people and sessions go
 * through LinkedPeople: TypeId 1 rows carry a SessionId and TypeId 2 rows carry a PresentationId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALDANIA.Mobile.Core.Helpers;
using Newtonsoft.Json;

namespace JALDANIA.Mobile.Core.Context
{
	/// <summary>
	/// The constructor is private, so Instance is the only way to get an object and every caller
	/// shares the same lists and filters.
	/// </summary>
	public class ClientDataContext
	{
		/// <summary>
		/// Stays null until the first read of Instance creates the object.
		/// </summary>
		private static ClientDataContext instance;

		/// <summary>
		/// Starts true; nothing in this class reads or changes it.
		/// </summary>
		public bool ShowPush = true;

		//------==== DATA VISBLE AND SAVE ====------//
		public int CurrentSelectSessionDateDay { get; set; }
		/// <summary>
		/// The Pre-prefixed day values mirror the main ones for the pre-session list, and all of
		/// them start from Constants.
		/// </summary>
		public int CurrentSelectPreSessionDateDay { get; set; }
		public int FirstDay { get; set; }
		public int LastDay { get; set; }
		public int PreFirstDay { get; set; }
		public int PreLastDay { get; set; }

		public string CurrentSearch { get; set; }
		//------==== DATA VISBLE AND SAVE ====------//

		//------==== DATA NO SAVE ====------//
		public IList<ClientRoom> Rooms { get; set; }
		public IList<ClientSession> Sessions { get; set; }
		public IList<ClientSessionType> SessionsTypes { get; set; }
		public IList<ClientCommittee>   Committees { get; set; }
		public IList<ClientPresentation> Presentations { get; set; }
		public IList<ClientAbstract> Abstracts { get; set; }
		public IList<ClientPeople> People { get; set; }
		public IList<ClientLinkedPeople> LinkedPeople { get; set; }
		public IList<ClientExhibitor>      Exhibitors { get; set; }

		/// <summary>
		/// Each criterion gets its default grouping in the constructor, for example StartTime for
		/// both session lists and Track for abstracts.
		/// </summary>
		public SessionBreakdownCriteria SessionCriteria { get; set; }
		public SessionBreakdownCriteria PresSessionCriteria { get; set; }
		public AbstractBreakdownCriteria AbstractCriteria { get; set; }
		public ExhibitorBreakdownCriteria ExhibitorCriteria { get; set; }
		public PeoplesBreakdownCriteria PeoplesCriteria { get; set; }

		public IList<ClientRoadmap> Roadmap { get; set; }
		public IList<ClientAffiliatedEvent> AffiliatedEvent { get; set; }
		public IList<ClientTimeSlot> TimeSlots { get; set; }
		public IList<ClientImage> Images { get; set; }
		public IList<ClientFloorPlan> FloorPlans { get; set; }
		public IList<ClientGeneralInfo> GeneralInfos { get; set; }

		public IList<ClientNews> News { get; set; }
		public IList<ClientSatellite> Satellites { get; set; }
		public IList<ClientRoadmapSession> RoadmapSession { get; set; }

		public IList<ClientGVExhibitor> GVExhibitors { get; set; }
		//------==== DATA NO SAVE ====------//

		private ClientDataContext()
		{
			// Default List Day filter for (P)Session
			this.CurrentSelectSessionDateDay = Constants.FirstDay;
			// The pre-session list starts on its own first day, not on the main conference first
			// day.
			this.CurrentSelectPreSessionDateDay = Constants.PreFirstDay;

			this.FirstDay = Constants.FirstDay;
			this.LastDay = Constants.LastDay;
			this.PreFirstDay = Constants.PreFirstDay;
			this.PreLastDay = Constants.PreLastDay;

            this.CurrentSearch = "";

			this.SessionCriteria = SessionBreakdownCriteria.StartTime;
			this.PresSessionCriteria = SessionBreakdownCriteria.StartTime;
			this.AbstractCriteria = AbstractBreakdownCriteria.Track;
			this.ExhibitorCriteria = ExhibitorBreakdownCriteria.FirstLetter;
			this.PeoplesCriteria = PeoplesBreakdownCriteria.SearchList;
		}

		public static ClientDataContext Instance
		{
			get { 
				// Creates the object only on first access, and every later call returns that same
				// object.
				if (instance == null) {
					instance = new ClientDataContext();
				}

				return instance;
			}
		}

        /// <summary>
        /// FirstOrDefault returns null when no id matches, so the catch runs only when
        /// SessionsTypes itself throws, for example when it is null, and then returns a type built
        /// from the exception text.
        /// </summary>
        public ClientSessionType getSessionTypeById(int sessionTypeId) {
            try {
                return SessionsTypes.FirstOrDefault(s => s.SessionTypeId==sessionTypeId);
            } catch (Exception e) {
                return new ClientSessionType(e.ToString());
            }
        }

        /// <summary>
        /// When no committee matches, the result is null. The "Not Found" placeholder is returned
        /// only when the query throws.
        /// </summary>
        public ClientCommittee getCommitteById(int committeeId)
        {
            try
            {
                return Committees.FirstOrDefault(s => s.CommitteeId == committeeId);
            }
            catch (Exception)
            {
                return new ClientCommittee("Not Found");
            }
        }

        /// <summary>
        /// Never returns null: both an unknown id and a failing query give a "No Room" placeholder,
        /// so callers can read the room without checking.
        /// </summary>
        public ClientRoom getRoomById(int roomId) {
			try {
                ClientRoom room = Rooms.FirstOrDefault(r => r.RoomId==roomId);
                if (room == null)
                    room = new ClientRoom("No Room");
                return room;
            } catch {
                return new ClientRoom("No Room");
            }
        }

        /// <summary>
        /// Returns null both when the id is absent and when Sessions is null. Several helpers below
        /// can therefore add null entries to their result lists.
        /// </summary>
        public ClientSession getSessionById(int sessionId)
        {
            try {
				return Sessions.FirstOrDefault (s => s.SessionId==sessionId);

            } catch {
                return null;
			}
		}

		/// <summary>
		/// First throws when no session has this number, so an unknown number gives a new
		/// placeholder session instead of null.
		/// </summary>
		public ClientSession getSessionByNumber(string sessionNumber) {
			try {
				return Sessions.Where(s => s.Number == sessionNumber).First() ;
			} catch {
                return new ClientSession("generated satellite session");
			}
		}

		/// <summary>
		/// Results follow date, then time of day, not the order of sessionIds. For example, ids [5,
		/// 2] give session 2 first if it is earlier. Duplicate ids add nothing extra because the
		/// filter runs over Sessions. A null argument or list gives an empty list.
		/// </summary>
		public IList<ClientSession> getSessionByIds(IList<int> sessionIds) {
			try {
				return Sessions.Where (s => sessionIds.Contains (s.SessionId))
					.OrderBy(t => t.GetDate()).ThenBy(n => n.GetStartTime().TimeOfDay).ToList();
			} catch {
				return new List<ClientSession>();
			}
		}

        /// <summary>
        /// The order follows the stored Exhibitors list. A null list or null items gives an empty
        /// list; the same holds for the two helpers below.
        /// </summary>
        public IList<ClientExhibitor> getExhibitorByIds(IList<int> items) {
            try {
                return Exhibitors.Where(s => items.Contains(s.ExhibitorId)).ToList();
            } catch {
                return new List<ClientExhibitor>();
            }
		}

        public IList<ClientGVExhibitor> getGVExhibitorByIds(IList<int> items) {
            try {
                return GVExhibitors.Where(s => items.Contains(s.GVExhibitorId)).ToList();
            } catch {
                return new List<ClientGVExhibitor>();
            }
		}

        public IList<ClientAbstract> getAbstractByIds(IList<int> items) {
			try {
                return Abstracts.Where (s => items.Contains (s.AbstractId)).ToList();
			} catch {
				return new List<ClientAbstract>();
			}
		}

        /// <summary>
        /// An unknown id makes First throw, and the caller gets an abstract built from the
        /// exception text rather than null.
        /// </summary>
        public ClientAbstract getAbstractById(int abstractId) {
			try {
                return Abstracts.Where (s => s.AbstractId==abstractId).First();
            } catch (Exception e) {
				return new ClientAbstract(e.ToString()) ;
			}
		}

        /// <summary>
        /// Has no guard: an unknown id or a null list throws to the caller.
        /// </summary>
        public ClientPresentation getPresentationById(int presId) {
            return Presentations.Where(p => p.PresentationId == presId).First();
		}

        /// <summary>
        /// Presentations come back in StartTime order. An unknown session gives an empty list.
        /// </summary>
        public IList<ClientPresentation> getPresentationsBySessionId(int sessionId) {
            return Presentations.Where(p => p.SessionId == sessionId).OrderBy(p => p.StartTime).ToList();
		}

        /// <summary>
        /// Collects TypeId 1 links for the session and maps each one to a person. A link whose
        /// PeopleId has no person adds a null entry, because FirstOrDefault is used.
        /// </summary>
        public List<ClientPeople> getChair(int sessionId) {
			List<ClientPeople> toReturn = new List<ClientPeople>();
            List<ClientLinkedPeople> link = LinkedPeople.Where(s => s.TypeId == 1 && s.SessionId==sessionId).ToList();

			foreach (ClientLinkedPeople l in link) {
                toReturn.Add(People.Where(p => p.PeopleId == l.PeopleId).FirstOrDefault());
			}

			return toReturn;
		}

        /// <summary>
        /// Same as getChair, but uses TypeId 2 links matched on PresentationId.
        /// </summary>
        public List<ClientPeople> getSpeaker(int presentationId) {
			List<ClientPeople> toReturn = new List<ClientPeople>();
            List<ClientLinkedPeople> link = LinkedPeople.Where(s => s.TypeId == 2 && s.PresentationId==presentationId).ToList();

			foreach (ClientLinkedPeople l in link) {
                toReturn.Add(People.Where(p => p.PeopleId == l.PeopleId).FirstOrDefault());
			}

			return toReturn;
		}

        /// <summary>
        /// First throws if a linked SessionId has no session, and there is no catch here.
        /// </summary>
        public List<ClientSession> getSessionChairedBy(int peopleId) {
			List<ClientSession> toReturn = new List<ClientSession>();
            List<ClientLinkedPeople> link = LinkedPeople.Where(s => s.TypeId == 1 && s.PeopleId == peopleId).ToList();

			foreach (ClientLinkedPeople l in link) {
                toReturn.Add(Sessions.Where(p => p.SessionId == l.SessionId).First());
			}

			return toReturn;
		}		


        /// <summary>
        /// Follows only TypeId 1 links. A session linked to two people in the list, or a person
        /// listed twice, makes the session appear more than once.
        /// </summary>
        public List<ClientSession> getSessionByPeople(IList<ClientPeople> linkedPeople) {
            List<ClientSession> toReturn = new List<ClientSession>() ;
            foreach (ClientPeople c in linkedPeople)
            {
                List<ClientLinkedPeople> link = LinkedPeople.Where(s => s.TypeId == 1 && s.PeopleId == c.PeopleId).ToList();

                foreach (ClientLinkedPeople l in link)
                {
                    toReturn.Add(Sessions.Where(p => p.SessionId == l.SessionId).First());
                }
            }


            return toReturn;
        }

		/// <summary>
		/// Sorted by EventScheduleFirstDay. Any failure, such as a null list, gives an empty list.
		/// </summary>
		public List<ClientAffiliatedEvent> getOrderedAffiliatedEvent() {
			try {
				return AffiliatedEvent.OrderBy(p=>p.EventScheduleFirstDay).ToList();
			} catch (Exception) {
				return new List<ClientAffiliatedEvent>();
			}
		}

        /// <summary>
        /// Walks from a TypeId 2 link to its presentation and then to the presentation's session.
        /// If a presentation is missing, First throws, the loop stops and the sessions gathered so
        /// far are returned. Null entries come from getSessionById.
        /// </summary>
        public List<ClientSession> getSessionPresentedBy(int peopleId) {
			List<ClientSession> toReturn = new List<ClientSession>();

			try {
                List<ClientLinkedPeople> link = LinkedPeople.Where(s => s.TypeId == 2 && s.PeopleId==peopleId).ToList();

				foreach (ClientLinkedPeople l in link) {
                    ClientPresentation pres = Presentations.Where(p => p.PresentationId == l.PresentationId).First();
					toReturn.Add(getSessionById(pres.SessionId));
				}
			} catch {
				
			}

			return toReturn;
		}

        /// <summary>
        /// Does a case-insensitive substring match by lowering both sides. A null search or any
        /// exhibitor with a null Name throws, and the whole result becomes an empty list.
        /// </summary>
        public IList<ClientExhibitor> searchIntoExhibitor(string search) { 
			try {
                return Exhibitors.Where(s => s.Name.ToLower().Contains(search.ToLower())).ToList();
			} catch (Exception) {
				return new List<ClientExhibitor>();
			}
		}

        /// <summary>
        /// Links the abstract to the first presentation whose PresAbsno equals the AbstractId.
        /// Returns null when there is no match or when abstrct is null.
        /// </summary>
        public ClientSession getSessionByAbstract(ClientAbstract abstrct) {
			try {
                ClientPresentation pres = Presentations.Where(p => p.PresAbsno == abstrct.AbstractId).First();

                return getSessionById(pres.SessionId);
			} catch (Exception) {
				return null;
			}
		}
        /// <summary>
        /// Returns sessions in RoadmapSession order. Unknown session ids add null entries, and an
        /// exception keeps only the entries added before it.
        /// </summary>
        public IList<ClientSession> getSessionByRoadmap(ClientRoadmap rd)
        {
            IList<ClientSession> toReturn = new List<ClientSession>();

            try
            {
                foreach(ClientRoadmapSession s in RoadmapSession.Where(s => s.RoadmapId == rd.RoadmapId).ToList())
                {
                    toReturn.Add(getSessionById(s.SessionId));
                }

            }
            catch (Exception)
            {

            }
            return toReturn;
        }

        /// <summary>
        /// Text matches come first, then the sessions linked to people whose first or last name
        /// matches. A session that matches both ways appears twice. If the people step throws, the
        /// catch still returns the text matches already in toReturn.
        /// </summary>
        public IList<ClientSession> searchIntoSession(string search)
        {
        	List<ClientSession> toReturn = new List<ClientSession>();
			try {
				toReturn = Sessions.Where(s=>s.Description.ToLower().Contains(search.ToLower()) || s.Title.ToLower().Contains(search.ToLower()) || s.Number.ToLower().Contains(search.ToLower())).ToList();

                // The first or the last name must contain the search.
                IList<ClientPeople> people = People.Where(s => s.FirstName.ToLower().Contains(search.ToLower()) || s.LastName.ToLower().Contains(search.ToLower())).ToList();

                toReturn.AddRange(getSessionByPeople(people));
				return toReturn;
			} catch (Exception) {
                return toReturn;
			}
		}

        /// <summary>
        /// Matches in any of five fields. A null in any field of any abstract throws and gives an
        /// empty list.
        /// </summary>
        public IList<ClientAbstract> searchIntoAbstract(string search) { 
			try {
                return Abstracts.Where(s => s.Body.ToLower().Contains(search.ToLower()) || s.Title.ToLower().Contains(search.ToLower()) || s.Presenter.ToLower().Contains(search.ToLower()) || s.Authors.ToLower().Contains(search.ToLower()) || s.ProgramNumber.ToLower().Contains(search.ToLower())).ToList();
			} catch (Exception) {
				return new List<ClientAbstract>();
			}
		}

        /// <summary>
        /// Type ids are a fixed set. Type 42 is also in the GetGVSession set, so such sessions show
        /// up in both lists. A null Sessions throws here.
        /// </summary>
        public IList<ClientSession> GetConferenceSession()
        {
            return Sessions
                .Where(s =>
                   s.TypeId == 1 
                || s.TypeId == 2 
                || s.TypeId == 3 
                || s.TypeId == 4 
                || s.TypeId == 5 
                || s.TypeId == 6 
                || s.TypeId == 7 
                || s.TypeId == 8 
				|| s.TypeId == 9
				|| s.TypeId == 10
				|| s.TypeId == 11
				|| s.TypeId == 12
				|| s.TypeId == 36
				|| s.TypeId == 39
				|| s.TypeId == 42
				|| s.TypeId == 50
				|| s.TypeId == 51
				|| s.TypeId == 52
			).ToList();
		}

        public IList<ClientSession> GetGVSession()
        {
            return Sessions
			    .Where(s =>
                   s.TypeId == 15
				|| s.TypeId == 16
				|| s.TypeId == 17
				|| s.TypeId == 18
				|| s.TypeId == 19
				|| s.TypeId == 20
				|| s.TypeId == 25
				|| s.TypeId == 26
                || s.TypeId == 27
				|| s.TypeId == 28
				|| s.TypeId == 29
				|| s.TypeId == 32
				|| s.TypeId == 33
				|| s.TypeId == 42
                || s.TypeId == 60
                || s.TypeId == 61
                || s.TypeId == 62
			).ToList();
        }

        /// <summary>
        /// Only types 37, 38 and 70 to 72 count as pre-sessions. This filter has no try/catch
        /// either.
        /// </summary>
        public IList<ClientSession> GetPreSession()
        {
            return Sessions
            	.Where(s =>
                  s.TypeId == 37 
                  || s.TypeId == 38
                  || s.TypeId == 70
                  || s.TypeId == 71
                  || s.TypeId == 72                       
			).ToList();
        }

        /// <summary>
        /// Joins the first and last name with a space, so a search such as "ann lee" can match
        /// across both names.
        /// </summary>
        public IList<ClientPeople> searchIntoPeople(string search)
        {
            try
            {
                return People.Where(s => (s.FirstName + " " + s.LastName).ToLower().Contains(search.ToLower())).ToList();
            }
            catch (Exception)
            {
                return new List<ClientPeople>();
            }
        }

		/// <summary>
		/// Throws when the id is absent or the list is null. getPeopleById below behaves the same
		/// way.
		/// </summary>
		public ClientAffiliatedEvent getEventById(int id) {
			return AffiliatedEvent.Where (s => s.EventId == id).First();
		}

		public ClientPeople getPeopleById(int id) {
			return People.Where (p => p.PeopleId == id).First();
		}

        /// <summary>
        /// Returns the first plan of that type, or null when there is none.
        /// </summary>
        public ClientFloorPlan getFloorPlanByType(FloorPlanType type)
        {
            try
            {
                return FloorPlans.Where(f => f.Type == type).First();
            }
            catch
            {
                return null;
            }
        }

        public ClientFloorPlan getFloorPlanByName(string name)
        {
            try
            {
                return FloorPlans.Where(f => f.Name == name).First();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when Exhibitors is null. getClientExhibitorOrderByName
        /// below does the same sort with no catch.
        /// </summary>
        public IList<ClientExhibitor> getAllExhibitorByAlphOrder()
        {
            try
            {
                return Exhibitors.OrderBy(e => e.Name).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sorting on a new Guid per element gives a fresh order on each call. Satellites itself is
        /// left unchanged.
        /// </summary>
        public IList<ClientSatellite> getShuffleSattelite()
        {
            return Satellites.OrderBy(a => Guid.NewGuid()).ToList();
        }

        /// <summary>
        /// Newest PublishDate comes first. Returns null when News is null.
        /// </summary>
        public IList<ClientNews> getNews()
        {
            try
            {
                return News.OrderByDescending(n => n.PublishDate).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when the id is absent, and so do the GV exhibitor and general info lookups
        /// below.
        /// </summary>
        public ClientExhibitor getClientExhibitorId(int exhibitorId)
        {
            try
            {
                return Exhibitors.Where(e => e.ExhibitorId == exhibitorId).First();
            }
            catch
            {
                return null;
            }
        }

        public ClientGVExhibitor getClientGVExhibitorById(int exhibitorId)
        {
            try
            {
                return GVExhibitors.Where(e => e.GVExhibitorId == exhibitorId).First();
            }
            catch
            {
                return null;
            }
        }

        public ClientGeneralInfo getGeneralInfoById(int id)
        {
            try
            {
                return GeneralInfos.Where(e => e.GeneralInfoId == id).First();
            }
            catch
            {
                return null;
            }
        }

		public IList<ClientExhibitor> getClientExhibitorOrderByName()
		{
			return Exhibitors.OrderBy(e => e.Name).ToList();
		}

        /// <summary>
        /// Sessions are sorted by Date and then grouped by GetDate(). GroupBy keeps the order in
        /// which keys first appear, so the groups come out in date order. For example, sessions on
        /// day 2 at 09:00, day 1 at 14:00 and day 1 at 10:00 give a day 1 group [10:00, 14:00] and
        /// then a day 2 group [09:00].
        /// </summary>
        public IList<ClientSessionDate> getGVSessionOrderByDate()
        {
            IList<ClientSessionDate> toreturn = new List<ClientSessionDate>() ;
            var items = GetGVSession().OrderBy(t=>t.Date).GroupBy(t => t.GetDate());
            foreach(var item in items)
            {
                toreturn.Add(new ClientSessionDate(item.Key, item.ToList().OrderBy(t => t.StartTime).ToList() ));
            }
            return toreturn;
        }

        /// <summary>
        /// Empties the list passed in, because each pick is removed from it. The caller keeps only
        /// the returned list. For 3 items the picks come from 3, then 2, then 1 remaining items, so
        /// each item is taken exactly once.
        /// </summary>
        public static List<T> Randomize<T>(List<T> list)
        {
        
            List<T> randomizedList = new List<T>();
            // A new Random is created on each call.
            Random rnd = new Random();
            while (list.Count > 0)
            {
                int index = rnd.Next(0, list.Count); //pick a random item from the master list
                randomizedList.Add(list[index]); //place it at the end of the randomized list
                list.RemoveAt(index);
            }
            return randomizedList;
        }
    }
}
