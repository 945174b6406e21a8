/*
 * Drives the app from the Home screen into floor plans, satellite slideshows, news, media, general
 * information and voting, and checks the text of the rendered screen. Images load and slides flip
 * on background threads, so the tests poll with Until and WaitForFile rather than asserting right
 * after a command. Each test begins with Launch from AppTestBase. Some tests first edit the
 * service's data files or a stored database property, which controls what the launched app
 * downloads or treats as stale.
 */
using System;
using System.IO;
using System.Threading;
using JALDANIA.Mobile.Core;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// Floor plans, satellites, news, media, general info and voting, each opened from Home.
    /// </summary>
    public class ConferenceInfoTests : AppTestBase
    {
        /// <summary>
        /// Tests expect downloaded floor-plan images to land in the personal folder, which is why
        /// WaitForFile looks here.
        /// </summary>
        static string Home => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Polls the screen until it shows the text (the app loads images and flips on its threads).
        /// </summary>
        string Until(string text)
        {
            string screen = host.Screen();
            // Polls up to 100 times, 100 ms apart, so about ten seconds. If the text never appears
            // the loop just ends, and the Assert below fails on the last screen read.
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                Thread.Sleep(100);
                screen = host.Screen();
            }
            Assert.Contains(text, screen);
            return screen;
        }

        void WaitForFile(string name)
        {
            // Unlike Until, this gives up silently after about ten seconds, so a missing file only
            // shows up later as a failed screen assertion.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(Home, name)); i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void FloorPlanTabsAndRoomMarker()
        {
            var h = Launch();
            // Waiting for the GVEXHIBITION image gives the download time to finish before the
            // floor plan screen opens with its three tabs.
            WaitForFile("GVEXHIBITION.png");
            Assert.Contains("tabs: [ROOM] | EXHIBITION | GVEXHIBITION", h.Execute("tap homeFloorPlan"));
            Until("[image ROOM.png] (ROOM.png 600x400)");
            h.Execute("tab 1");
            Until("[image EXHIBITION.png] (EXHIBITION.png 500x500)");

            h.Execute("back");
            // Started directly with coordinates and a room name, the floor plan puts the room name
            // in the title and draws a marker at X,Y on the room image.
            Assert.Contains("== FloorPlanScreen: Jade", h.Execute("start FloorPlanScreen X=120.5 Y=45.5 RoomName=Jade"));
            Until("(ROOM.png 600x400 marker 120.5,45.5)");
        }

        [Fact]
        public void FloorPlanWithoutImageLeavesViewEmpty()
        {
            // Removing the exhibition image from the service data means that tab has nothing to
            // download, so it must render "(no plan)" and no image.
            File.Delete(Path.Combine(ConferenceServiceFixture.DataDir, "exhibition.png"));
            var h = Launch();
            WaitForFile("ROOM.png");
            h.Execute("tap homeFloorPlan");
            Until("[image ROOM.png]");
            h.Execute("tab 1");
            Assert.DoesNotContain("[image", Until("(no plan)"));
        }

        [Fact]
        public void SatelliteSlideshowFlipsByItselfAndOnFling()
        {
            var h = Launch();
            // ctx is the shared context from AppTestBase. All three satellites are already loaded
            // before the slideshow opens.
            Assert.Equal(3, ctx.Satellites.Count);
            Assert.Contains("satelliteName: Long-acting Injectables", h.Execute("tap homeSatellites"));
            Assert.Contains("FRSA01  24/07 12:45", h.Screen());
            // Waiting for the second satellite without sending any input shows that the slideshow
            // advances by itself.
            Until("satelliteName: Differentiated Service Delivery");

            // From the second slide, a left fling moves forward to the third and a right fling
            // moves back to the second.
            Assert.Contains("satelliteName: Community-led Monitoring", h.Execute("fling flipper left"));
            Assert.Contains("satelliteName: Differentiated Service Delivery", h.Execute("fling flipper right"));
        }

        [Fact]
        public void SatellitesComeFromTheDatabaseOnSecondStart()
        {
            Launch();
            // Stopping the service and clearing the in-memory context leaves the local database as
            // the only source for the offline launch below.
            ConferenceServiceFixture.Stop();
            ConferenceServiceFixture.ClearContext();

            var h = Launch(online: false);
            Assert.Equal(3, ctx.Satellites.Count);
            Assert.Contains("satelliteName: Long-acting Injectables", h.Execute("tap homeSatellites"));
        }

        [Fact]
        public void NewsTapMarksReadAndTheMarkSurvivesRefresh()
        {
            var h = Launch();
            string screen = h.Execute("tap homeNews");
            // All three items start unread, newest first.
            Assert.Contains("[0] unread | 24/7   Room change\n  [1] unread | 21/7   Registration desk hours\n  [2] unread | 20/7", screen);

            screen = h.Execute("item newsListView 1");
            Assert.Contains("[1] 21/7   Registration desk hours", screen);
            Assert.Contains("newsItemDetail: Registration is open daily", screen);

            // Next start: stale data is loaded from the database, then refreshed by the service.
            var dm = new JALDANIA.Mobile.Core.DataAccessLayer.DataManager();
            // The stored last-update day is set to today's day mod 28 plus 1, which always differs
            // from today (day 5 gives 6, day 28 gives 1, day 31 gives 4). That makes the next
            // launch treat its data as stale and refresh it.
            var day = dm.getPropertyByKey(PropertyKey.LAST_UPDATE_DAY);
            day.PropertyValue = (DateTime.Today.Day % 28 + 1).ToString();
            dm.UpdateProperty(day);
            ConferenceServiceFixture.ClearContext();
            h = Launch();
            // Polls up to about ten seconds for the background refresh to clear the stale flag.
            for (int i = 0; i < 100 && UpdateControler.NeedToBeUpdated(); i++)
                Thread.Sleep(100);
            Assert.False(UpdateControler.NeedToBeUpdated());
            // The item opened before the refresh now shows without its "unread" prefix.
            Assert.Contains("[1] 21/7   Registration desk hours", h.Execute("tap homeNews"));
        }

        [Fact]
        public void MediaTapShowsTitleAndText()
        {
            var h = Launch();
            // The media list orders the same data differently from the news list, so the
            // room-change item sits at index 2 here.
            Assert.Contains("[2] unread | 24/7   Room change", h.Execute("tap homeMedia"));
            string screen = h.Execute("item InfosList 2");
            Assert.Contains("title: Room change", screen);
            Assert.Contains("message: Oral Abstracts: Treatment and Care (FRAB01) now takes place in Room Jade.", screen);
        }

        [Fact]
        public void GeneralInfoListAndDetail()
        {
            var h = Launch();
            Assert.Contains("[0] Venue\n  [1] Registration\n  [2] Wi-Fi", h.Execute("tap homeInfo"));
            string screen = h.Execute("item InfosList 2");
            Assert.Contains("== GeneralInfoDetailActivity: GENERAL INFO", screen);
            Assert.Contains("titleGeneralInfo: Wi-Fi", screen);
            Assert.Contains("textGeneralInfo: Network: CONF-2026, password: together2026.", screen);
        }

        [Fact]
        public void VotingLoadsAddressOnlineAndAlertsOffline()
        {
            var h = Launch();
            Assert.Contains("discussionWV: url http://vote.conference.example/", h.Execute("tap homeVoting"));
            h.Execute("back");

            // With the network off, tapping voting raises an alert instead of loading the page,
            // and dismissing the alert returns to Home.
            h.Execute("net off");
            Assert.Contains("You need to be connected to internet to be able to vote", h.Execute("tap homeVoting"));
            Assert.Contains("== HomeScreen", h.Execute("dialog ok"));
        }
    }
}
