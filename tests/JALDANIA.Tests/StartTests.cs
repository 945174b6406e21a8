using System;
using System.Threading;
using JALDANIA.Mobile.Core;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// The app's start paths under the host stand-in: Splash, Loading, Home.
    /// </summary>
    public class StartTests : AppTestBase
    {
        [Fact]
        public void FirstStartDownloadsThenShowsHome()
        {
            string screen = Launch().Screen();

            Assert.Contains("== HomeScreen", screen);
            Assert.Contains("homeProgramme: Programme", screen);
            Assert.False(UpdateControler.EmptyDatabase());
            Assert.Equal(15, ctx.Sessions.Count);
        }

        [Fact]
        public void SecondStartLoadsDatabaseAndRefreshesStaleData()
        {
            Launch();
            // The data was last updated on another day; offline, the local copy is shown as it is.
            new JALDANIA.Mobile.Core.DataAccessLayer.DataManager().UpdateProperty(StaleDay());
            ConferenceServiceFixture.Stop();
            ConferenceServiceFixture.ClearContext();

            Launch(online: false);
            Assert.Equal(15, ctx.Sessions.Count);
            Assert.True(UpdateControler.NeedToBeUpdated());

            // Back online, the next start refreshes in the background and records the day.
            ConferenceServiceFixture.Start();
            Launch();
            for (int i = 0; i < 100 && UpdateControler.NeedToBeUpdated(); i++)
                Thread.Sleep(100);
            Assert.False(UpdateControler.NeedToBeUpdated());
        }

        static DataStatusProperty StaleDay()
        {
            var day = new JALDANIA.Mobile.Core.DataAccessLayer.DataManager().getPropertyByKey(PropertyKey.LAST_UPDATE_DAY);
            day.PropertyValue = (DateTime.Today.Day % 28 + 1).ToString();
            return day;
        }

        [Fact]
        public void FirstStartOfflineAsksForInternetAndOkCloses()
        {
            var h = Launch(online: false, screen: "LoadingScreen");
            Assert.Contains("Internet Connection Required !", h.Screen());

            h.Execute("dialog ok");
            Assert.Null(h.Activity);
        }
    }
}
