/*
 * Walks the programme screens by sending host commands in order and checking the screen text that
 * the last command returns. Run sends several commands and keeps only the final screen, so each
 * assertion sees the state after the whole path. The tests cover day navigation, tab switching,
 * search filtering, session detail, bookmarking into the itinerary and opening sessions from
 * roadmaps. One test edits the service's XML data before Launch to set up boundary cases.
 */
using System.IO;
using JALDANIA.Mobile.Core;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// Programme, pre-conference, session detail, roadmaps and my itinerary, each opened from Home.
    /// </summary>
    public class ProgrammeTests : AppTestBase
    {
        string Run(params string[] lines)
        {
            // Stays null when no lines are given.
            string screen = null;
            foreach (string line in lines)
                screen = host.Execute(line);
            return screen;
        }

        [Fact]
        public void ProgrammeTabsDaysFilterAndTap()
        {
            // The first slot ends when THSY01 starts, at 11:00, and its first talk names a missing abstract.
            string slots = Path.Combine(ConferenceServiceFixture.DataDir, "timeslots.xml"), talks = Path.Combine(ConferenceServiceFixture.DataDir, "presentations.xml");
            File.WriteAllText(slots, File.ReadAllText(slots).Replace("2026-07-23T10:30:00", "2026-07-23T11:00:00"));
            // The replacement includes the following PresentationId tag, so only presentation
            // 1001's abstract number changes and other presentations keep theirs.
            File.WriteAllText(talks, File.ReadAllText(talks).Replace("<a:PresAbsno>0</a:PresAbsno>\n  <a:PresentationId>1001<", "<a:PresAbsno>599</a:PresAbsno>\n  <a:PresentationId>1001<"));
            Launch();
            string s = Run("tap homeProgramme");
            Assert.Contains("-: 23 July 2026", s);
            // A '+' after the index marks a closed group, and a '-' marks one that has been
            // opened.
            Assert.Contains("[0+] Morning 08:30 - 10:30", s);
            // Opening the first slot must not list THSY01, which starts exactly at the slot's new
            // end time.
            Assert.DoesNotContain("Where Next?", Run("item lvExpandSession 0"));
            Assert.Contains("[0+] Plenary", Run("tab 1"));

            // The day ring runs 23..27: previous from the first day wraps to the last, a swipe back.
            s = Run("tap Goleft");
            // Stepping back from the first day moves to the last day, and the context records that
            // day as the selected one.
            Assert.Contains("-: 27 July 2026", s);
            Assert.Equal(27, ctx.CurrentSelectSessionDateDay);
            // A left fling steps forward, so from the last day it returns to the first.
            Assert.Contains("-: 23 July 2026", Run("fling lvExpandSession left"));

            // Searching narrows the list to matching sessions and drops groups that have no match.
            s = Run("type Search vaccine");
            Assert.Contains("[0.0] HIV Vaccine Trials: Where Next?", s);
            Assert.DoesNotContain("Plenary", s);
            s = Run("child lvExpandSession 0 0");
            Assert.Contains("== SessionDetailActivity", s);
            Assert.Contains("SessionSubtitle: THSY01", s);
            Assert.Contains("11:00 / THSY0101 | Lessons from recent efficacy trials", s);
        }

        [Fact]
        public void PreconferenceDaysTabsAndTap()
        {
            Launch();
            // The pre-conference screen keeps its own day selection, separate from the
            // programme's.
            string s = Run("tap homePreconference", "item lvExpandSession 0");
            Assert.Contains("-: 21 July 2026", s);
            Assert.Contains("Pre-conference: HIV Cure Forum", s);

            s = Run("fling lvExpandSession left", "item lvExpandSession 0");
            Assert.Contains("-: 22 July 2026", s);
            Assert.Contains("Pre-conference: Key Populations Meeting", s);
            // From the second day the right button lands on the first day again, and that day is
            // stored in CurrentSelectPreSessionDateDay.
            Assert.Contains("-: 21 July 2026", Run("tap profileRightButton"));
            Assert.Equal(21, ctx.CurrentSelectPreSessionDateDay);

            // Tab 1 groups sessions by room instead of by day.
            s = Run("tab 1", "item lvExpandSession 0");
            Assert.Contains("[0-] Room Amber", s);
            Assert.Contains("SessionSubtitle: TUPC02", Run("child lvExpandSession 0 0"));
        }

        [Fact]
        public void SessionDetailChairsPresentationsRoomAndBookmark()
        {
            Launch();
            // Path: programme, then the first slot, then its first session.
            string s = Run("tap homeProgramme", "item lvExpandSession 0", "child lvExpandSession 0 0");
            Assert.Contains("TitleSession: Opening Plenary: Ending the Epidemic Together", s);
            Assert.Contains("SessionSubtitle: THPL01  Thursday 23/07/2026 09:00 - 10:30", s);
            Assert.Contains("sessionType: Plenary", s);
            Assert.Contains("[0] Amara Okafor | University of Lagos", s);
            Assert.Contains("[0] 09:30 / THPL0101 | Keynote: Ending the epidemic together", s);

            // Tapping a chair opens that person's linked-people detail.
            Assert.Contains("== LinkPeopleDetailActivity: Amara Okafor", Run("item SessionChair 0"));
            // The room button opens the floor plan titled with the session's room and marked at
            // that room's coordinates.
            s = Run("back", "tap buttonRoomSession");
            Assert.Contains("== FloorPlanScreen: Auditorium", s);
            Assert.Contains("marker 120,90", s);

            // Bookmarking from the menu shows a toast, changes the menu label to remove, and
            // stores a session bookmark under the session's id.
            s = Run("back", "menu menu_bookmark");
            Assert.Contains("toast: Added to my itinerary", s);
            Assert.Contains("menu_bookmark (Remove from my itinerary)", s);
            int id = ctx.getSessionByNumber("THPL01").SessionId;
            Assert.True(UpdateManager.IsBookmarked(new ClientBookmark(BookmarkType.Session, id)));
        }

        [Fact]
        public void ItineraryShowsSessionBookmarksAndDropsRemovedOne()
        {
            Launch();
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Session, ctx.getSessionByNumber("FRPL01").SessionId));
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Session, ctx.getSessionByNumber("THSY01").SessionId));
            // An abstract bookmark whose id is a session's id is no session of the itinerary.
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Abstract, ctx.getSessionByNumber("MOPL01").SessionId));

            // Only the two session bookmarks produce day groups here.
            string s = Run("tap homeItinerary", "item lvExpandSession 0", "item lvExpandSession 1");
            Assert.Contains("[0-] Thursday 23 July 2026", s);
            Assert.Contains("[1-] Friday 24 July 2026", s);
            Assert.DoesNotContain("Closing Plenary", s);

            // Removing the bookmark in the detail menu and going back refreshes the itinerary: the
            // day that lost its only session disappears and the other day stays.
            s = Run("child lvExpandSession 0 0", "menu menu_bookmark", "back");
            Assert.Contains("== ItineraryListScreenActivity", s);
            Assert.DoesNotContain("Thursday 23 July 2026", s);
            Assert.Contains("Friday 24 July 2026", s);
        }

        [Fact]
        public void RoadmapOpensItsSession()
        {
            Launch();
            // Roadmaps group sessions by theme, and a child of an opened group leads straight to
            // that session's detail.
            string s = Run("tap homeRoadmaps", "item lvExpandSession 0");
            Assert.Contains("[0-] Prevention Science", s);
            Assert.Contains("[1+] Community and Rights", s);
            Assert.Contains("TitleSession: HIV Vaccine Trials: Where Next?", Run("child lvExpandSession 0 0"));
        }
    }
}
