/*
 * Builds grouped session lists for an expandable list by wrapping sessions as child items and
 * grouping them by session type, room, time slot or bookmarked date. The type, room and time-slot
 * groupings first keep only context sessions whose day of month equals the selected day. Room
 * groups and the public sub-type grouping over a caller-supplied list sort by name, while type
 * groups follow each type's Order. In the type, room, sub-type and time-slot groupings, children
 * are sorted by the time of day of their start.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Helpers;
using JALDANIA.Mobile.Data.Domain;
using System.Linq;

namespace JALDANIA.Mobile.Droid
{
	public class SessionBreakdownManager
	{
		public SessionBreakdownManager ()
		{
		}

		/// <summary>
		/// Returns null for Track and for any unlisted criteria, so callers must handle a null
		/// list. ByItinerary ignores the day: every bookmarked session, one group per date.
		/// </summary>
		public IList<ExpandListItemSessionGroup> getGroupedSession(SessionBreakdownCriteria criteria,int currentSelectedDay){
			switch (criteria) {
			case SessionBreakdownCriteria.SessionType:
				return getGroupedSessionBySessionType (currentSelectedDay);
			case SessionBreakdownCriteria.Track:
				break;
			case SessionBreakdownCriteria.RoomId:
				return getGroupedSessionByRoomNumber(currentSelectedDay);
			case SessionBreakdownCriteria.StartTime:
				return getGroupedSessionByStartTime(currentSelectedDay);
			case SessionBreakdownCriteria.ByItinerary:
				return getGroupedSessionByItinerary();
			default:
				break;
			}
			return null;
		}

		private IList<ExpandListItemSessionGroup> getGroupedSessionBySessionType(int selectedDay){
			IList <ExpandListItemSessionChild> list = new List<ExpandListItemSessionChild>();	
			IList <ExpandListItemSessionGroup> temp = new List<ExpandListItemSessionGroup>();
			// Only the day of month is compared, so sessions with the same day number in another
			// month or year also match.
			foreach (ClientSession s in ClientDataContext.Instance.Sessions.Where(s=> ((DateTime)s.Date).Day==selectedDay)) {
				list.Add (new ExpandListItemSessionChild (s));
			}
			var q = list.GroupBy(s=>s.session.TypeId);
			foreach (var result in q) {
				// Each group is named by its session type's description and also carries the type
				// object, which the final sort reads through g.type.Order.
				temp.Add( new ExpandListItemSessionGroup (ClientDataContext.Instance.getSessionTypeById(result.Key).Description, result.ToList().OrderBy(s=>s.session.GetStartTime().TimeOfDay).ToList(),ClientDataContext.Instance.getSessionTypeById(result.Key)));
			}
			return temp.OrderBy (g => g.type.Order).ToList ();
		}

		public IList<ExpandListItemSessionGroup> getGroupedGVSessionByGVType(IList<ClientSession> sessions){
			IList <ExpandListItemSessionChild> list = new List<ExpandListItemSessionChild>();	
			IList <ExpandListItemSessionGroup> temp = new List<ExpandListItemSessionGroup>();
			foreach (ClientSession s in sessions) {
				list.Add (new ExpandListItemSessionChild (s));
			}
			// Groups the given sessions, not the data context's, by sub-type; the key itself
			// becomes the group name, and groups sort alphabetically by it.
			var q = list.GroupBy(s=>s.session.getGVSubType());
			foreach (var result in q) {
				temp.Add( new ExpandListItemSessionGroup (result.Key, result.ToList().OrderBy(s=>s.session.GetStartTime().TimeOfDay).ToList()));
			}
			return temp.OrderBy (g => g.name).ToList ();
		}

		private IList<ExpandListItemSessionGroup> getGroupedSessionByRoomNumber(int selectedDay){
			IList <ExpandListItemSessionChild> list = new List<ExpandListItemSessionChild>();	
			IList <ExpandListItemSessionGroup> temp = new List<ExpandListItemSessionGroup>();
			foreach (ClientSession s in ClientDataContext.Instance.Sessions.Where(s=> ((DateTime)s.Date).Day==selectedDay)) {
				list.Add (new ExpandListItemSessionChild (s));
			}
			var q = list.GroupBy(s=>s.session.RoomId);
			foreach (var result in q) {
				// Each room id is looked up to name its group; groups then sort by that room name,
				// not by id.
				temp.Add( new ExpandListItemSessionGroup (ClientDataContext.Instance.getRoomById(result.Key).Name, result.ToList().OrderBy(s=>s.session.GetStartTime().TimeOfDay).ToList()));
			}
			return temp.OrderBy (g => g.name).ToList ();
		}
		private IList<ExpandListItemSessionGroup> getGroupedSessionByItinerary(){
			// Keeps only bookmarks of the session kind and takes their ids; the group titles below
			// use the current culture's weekday and month names.
			var ids = UpdateManager.GetAllBookmark().Where(b=>b.BookmarkType==(int)BookmarkType.Session).Select(b=>b.BookmarkId).ToList();
			// getSessionByIds orders by date then start time, so the groups come in date order.
			return ClientDataContext.Instance.getSessionByIds(ids).GroupBy(s=>s.GetDate().Date)
				.Select(g=>new ExpandListItemSessionGroup(g.Key.ToString("dddd d MMMM yyyy"), g.ToList())).ToList();
		}
		private IList<ExpandListItemSessionGroup> getGroupedSessionByStartTime(int selectedDay){
			IList <ExpandListItemSessionChild> list = new List<ExpandListItemSessionChild>();	
			IList <ExpandListItemSessionGroup> temp = new List<ExpandListItemSessionGroup>();
			foreach (ClientSession s in ClientDataContext.Instance.Sessions.Where(s=> (s.GetDate()).Day==selectedDay)) {
				list.Add (new ExpandListItemSessionChild (s));
			}
			IList <ExpandListItemSessionChild> subList;
			// Groups follow the order of the context's TimeSlots, comparing only times of day; a
			// session whose start lies in no slot is left out, and one lying in overlapping slots
			// appears in each.
			foreach (ClientTimeSlot si in ClientDataContext.Instance.TimeSlots) {
				subList=new List<ExpandListItemSessionChild>();
				foreach(ExpandListItemSessionChild ss in list){
					
					// The end is exclusive, so a session starting exactly at one slot's end
					// belongs to the next slot only.
					if(ss.session.GetStartTime().TimeOfDay>=si.GetStartTime().TimeOfDay && ss.session.GetStartTime().TimeOfDay<si.GetEndTime().TimeOfDay){
						subList.Add (ss);	
					}
				}
				// Slots with no matching sessions produce no group.
				if(subList.Count>0){
					temp.Add( new ExpandListItemSessionGroup (si.Label+" "+si.SubLabel, subList.ToList().OrderBy(s=>s.session.GetStartTime().TimeOfDay).ToList()));
				}
			}
			return temp;
		}

	
	}
}
