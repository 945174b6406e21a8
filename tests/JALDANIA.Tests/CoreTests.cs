/*
 * Exercises the core layer without any UI. UpdateControler downloads from the conference service
 * into the local database and the ClientDataContext singleton, and LoaderControler reads the
 * database back. UpdateManager and ChatManager handle bookmarks, news read flags and chat state.
 * The constructor gives each test a fresh device and a running service and Dispose stops it, so a
 * test that needs to be offline calls Stop early. Many tests run FullUpdate, then stop the service
 * and clear the context, which leaves the database as the only data source, as on a later start.
 */
using System;
using System.IO;
using System.Linq;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// Core as the app joins it: download from the conference service, the local database, the
    /// in-memory context and the managers.
    /// </summary>
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// Tests read this cached reference after ClearContext and after the loaders run, so they
        /// rely on Instance returning the same object throughout.
        /// </summary>
        ClientDataContext ctx = ClientDataContext.Instance;

        public CoreTests()
        {
            // NewDevice runs before Start, so each test begins without the previous test's
            // database and only then gets a service to download from.
            ConferenceServiceFixture.NewDevice();
            ConferenceServiceFixture.Start();
        }

        public void Dispose()
        {
            ConferenceServiceFixture.Stop();
        }

        /// <summary>
        /// The loading screen's full update, in its order.
        /// </summary>
        static void FullUpdate()
        {
            // ManageDatabase runs before any Update call. ValidateDataUpdating runs last, and it
            // is the call that clears NeedToBeUpdated, as DataStatusProperties shows.
            UpdateControler.ManageDatabase();
            var update = new UpdateControler();
            update.UpdateFloorPlanData();
            update.UpdateGeneralInfo();
            update.UpdateNews();
            update.UpdatePeoples();
            update.UpdateRoom();
            update.UpdateSession();
            update.UpdateTimeSlot();
            update.UpdateExhibitors();
            update.UpdateRoadmap();
            update.UpdateAbstracts();
            update.UpdateAffiliatedEvent();
            UpdateControler.ValidateDataUpdating();
        }

        [Fact]
        public void FirstRunDownloadFillsContextAndDatabase()
        {
            // On a new device the database is empty and stays flagged for update until a full
            // update has been validated.
            UpdateControler.ManageDatabase();
            Assert.True(UpdateControler.EmptyDatabase());
            Assert.True(UpdateControler.NeedToBeUpdated());

            FullUpdate();

            Assert.Equal(15, ctx.Sessions.Count);
            Assert.Equal("HIV Vaccine Trials: Where Next?", ctx.getSessionByNumber("THSY01").Title);
            Assert.Equal(3, ctx.FloorPlans.Count);
            Assert.NotEmpty(ctx.Abstracts);
            Assert.NotEmpty(ctx.LinkedPeople);
            Assert.NotEmpty(ctx.RoadmapSession);
            Assert.False(UpdateControler.EmptyDatabase());
            Assert.False(UpdateControler.NeedToBeUpdated());
            // Every session in the context was also written to the local database, so the two
            // counts match.
            Assert.Equal(ctx.Sessions.Count, new JALDANIA.Mobile.Core.DataAccessLayer.DataManager().GetAllSessions().Count());
        }

        [Fact]
        public void SecondStartLoadsFromDatabaseOnly()
        {
            FullUpdate();
            int sessions = ctx.Sessions.Count, people = ctx.People.Count, news = ctx.News.Count;
            ConferenceServiceFixture.Stop();
            ConferenceServiceFixture.ClearContext();

            var loader = new LoaderControler();
            // Every loader is called, including those for floor plans and GV exhibitors, so the
            // reloaded context can match the downloaded counts.
            loader.LoadPeople(); loader.LoadRoom(); loader.LoadSession(); loader.LoadAbstract(); loader.LoadExhibitor();
            loader.LoadFloorPlan(); loader.LoadRoadmap(); loader.LoadAffiliatedEvent(); loader.LoadTimeSlots();
            loader.LoadNews(); loader.LoadGeneralInformation(); loader.LoadGVExhibitor();

            Assert.Equal(sessions, ctx.Sessions.Count);
            Assert.Equal(people, ctx.People.Count);
            Assert.Equal(news, ctx.News.Count);
            Assert.NotEmpty(ctx.Presentations);
            Assert.NotEmpty(ctx.FloorPlans);
            // The id lookup returns the same session the number lookup found, so both lookups work
            // on data rebuilt from the database.
            Assert.Equal(ctx.getSessionByNumber("THSY01").SessionId, ctx.getSessionById(ctx.getSessionByNumber("THSY01").SessionId).SessionId);
        }

        [Fact]
        public void OfflineUpdateFallsBackToCachedTables()
        {
            FullUpdate();
            int sessions = ctx.Sessions.Count;
            ConferenceServiceFixture.Stop();
            ConferenceServiceFixture.ClearContext();

            var update = new UpdateControler();
            // With the service down, each Update call falls back to the tables stored in the
            // database instead of leaving the lists empty.
            update.UpdateSession();
            update.UpdateRoom();
            update.UpdateNews();

            Assert.Equal(sessions, ctx.Sessions.Count);
            Assert.NotEmpty(ctx.Rooms);
            Assert.NotEmpty(ctx.News);
            Assert.NotEmpty(ctx.Committees);
        }

        [Fact]
        public void OfflineFirstStartLeavesEmptyLists()
        {
            ConferenceServiceFixture.Stop();
            UpdateControler.ManageDatabase();
            // Offline with nothing stored, the update leaves the sessions list empty and the
            // database still counts as empty.
            new UpdateControler().UpdateSession();
            Assert.Empty(ctx.Sessions);
            Assert.True(UpdateControler.EmptyDatabase());
        }

        [Fact]
        public void DataStatusProperties()
        {
            UpdateControler.ManageDatabase();
            var update = new UpdateControler();
            // Before anything is set, the profile id reads 0 and the XMPP username reads as an
            // empty string.
            Assert.Equal(0, UpdateControler.GetProfileId());
            Assert.Equal("", UpdateControler.GetXmppUsername());

            update.SetProfileId(1001);
            // The profile id keeps the first value set, so the second call does not replace 1001.
            update.SetProfileId(1002);
            Assert.Equal(1001, UpdateControler.GetProfileId());

            update.SetXmppUsername("first");
            // Unlike the profile id, the username is overwritten by each call, and setting null
            // reads back as an empty string.
            update.SetXmppUsername("second");
            Assert.Equal("second", UpdateControler.GetXmppUsername());
            update.SetXmppUsername(null);
            Assert.Equal("", UpdateControler.GetXmppUsername());

            Assert.True(UpdateControler.NeedToBeUpdated());
            // Validation also makes the database count as not empty, even though no table was
            // filled here.
            UpdateControler.ValidateDataUpdating();
            Assert.False(UpdateControler.NeedToBeUpdated());
            Assert.False(UpdateControler.EmptyDatabase());
        }

        [Fact]
        public void BookmarkAddedTwiceIsStoredOnce()
        {
            UpdateControler.ManageDatabase();
            // Bookmarks are distinct by type and id. The repeated session bookmark is stored once,
            // while the abstract bookmark with the same id 102 counts separately, giving 2.
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Session, 102));
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Session, 102));
            UpdateManager.AddBookmark(new ClientBookmark(BookmarkType.Abstract, 102));

            Assert.Equal(2, UpdateManager.GetAllBookmark().Count);
            Assert.True(UpdateManager.IsBookmarked(new ClientBookmark(BookmarkType.Session, 102)));

            // Removing the session bookmark leaves only the abstract one.
            UpdateManager.RemoveBookmark(new ClientBookmark(BookmarkType.Session, 102));
            Assert.False(UpdateManager.IsBookmarked(new ClientBookmark(BookmarkType.Session, 102)));
            Assert.Single(UpdateManager.GetAllBookmark());
        }

        [Fact]
        public void NewsReadFlagSurvivesRefresh()
        {
            FullUpdate();
            // Notification 2 is flagged and saved through UpdateManager before the refresh
            // downloads the news again.
            ClientNews read = ctx.News.First(n => n.NotificationId == 2);
            read.MarkAsRead = true;
            UpdateManager.UpdateNews(read);

            // The refresh keeps the saved flag on item 2 and does not set it on item 1.
            new UpdateControler().UpdateNews();
            Assert.True(ctx.News.First(n => n.NotificationId == 2).MarkAsRead);
            Assert.False(ctx.News.First(n => n.NotificationId == 1).MarkAsRead);

            // A restart reads the flag back from the database.
            ConferenceServiceFixture.ClearContext();
            new LoaderControler().LoadNews();
            Assert.True(ctx.News.First(n => n.NotificationId == 2).MarkAsRead);
        }

        [Fact]
        public void ProfileLogin()
        {
            var update = new UpdateControler();
            // UpdateProfileId returns the service's profile id for correct credentials and 0 for
            // wrong ones, while GetProfileInfo returns null for wrong credentials.
            Assert.Equal(1001, update.UpdateProfileId("alice@conference.example", "alice-pass"));
            Assert.Equal(0, update.UpdateProfileId("alice@conference.example", "wrong"));
            Assert.Equal("Lyon", update.GetProfileInfo("alice@conference.example", "alice-pass").City);
            Assert.Null(update.GetProfileInfo("bob@conference.example", "wrong"));

            ConferenceServiceFixture.Stop();
            // With the service stopped, even correct credentials give 0.
            Assert.Equal(0, update.UpdateProfileId("alice@conference.example", "alice-pass"));
        }

        /// <summary>
        /// The chat's contact order (online first, then recent activity, then name) and the
        /// receipt id that maps back to the sent message.
        /// </summary>
        [Fact]
        public void ChatContactsOrderAndReceiptIds()
        {
            UpdateControler.ManageDatabase();
            // The private static instance field is reset by reflection so that Instance builds a
            // new manager without contacts or messages left by earlier tests.
            typeof(ChatManager).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            var chat = ChatManager.Instance;
            // B is online with recent activity, A is online with no activity, and C has no status.
            foreach (var c in new[] {
                new ClientContact { JID = "b@x", Name = "B", OnlineStatus = "Available", LastMessageActivity = new DateTime(2026, 7, 23) },
                new ClientContact { JID = "a@x", Name = "A", OnlineStatus = "Away" },
                new ClientContact { JID = "c@x", Name = "C" } })
                chat.ContactUpdate(c);
            // Any status is online: Away ranks with Available, below the recent activity.
            Assert.Equal(new[] { "B", "A", "C" }, chat.GetContactsList(true).Select(c => c.Name));

            // Stores an outgoing message with packet id idR. The assertions below expect ack id
            // idRR to map back to that packet id and to this message.
            chat.MessageUpdate(new ClientXmppMessage { PacketID = "idR", Body = "x", ContactId = "b@x", IsOut = true });
            Assert.Equal("idR", ChatManager.ComputePacketIDFromAckID("idRR"));
            Assert.Equal("x", chat.LookupMessageByAckID("idRR").Body);
        }

        [Fact]
        public void SearchesAndLookups()
        {
            FullUpdate();
            var session = ctx.getSessionByNumber("THSY01");

            // Search ignores case: lower-case "vaccine" matches the title word "Vaccine".
            Assert.Contains(ctx.searchIntoSession("vaccine"), s => s.Number == "THSY01");
            // A part of a chair's last name finds the session; the exhibitors come A to Z.
            Assert.Contains(ctx.searchIntoSession("rama"), s => s.Number == "THAB01");
            Assert.Equal(new[] { "Acme Diagnostics", "Beacon Pharma", "Community Health Alliance" }, ctx.getAllExhibitorByAlphOrder().Select(e => e.Name));
            Assert.Contains(ctx.searchIntoAbstract("vaccine"), a => a.AbstractId == 501);
            // A fragment of a last name is enough for people search, and an unmatched term gives
            // an empty list rather than null.
            Assert.Contains(ctx.searchIntoPeople("vaccin"), p => p.LastName == "Vaccinelli");
            Assert.Empty(ctx.searchIntoPeople("nobody-here"));

            Assert.NotEmpty(ctx.getChair(session.SessionId));
            Assert.NotEmpty(ctx.getPresentationsBySessionId(session.SessionId));
            // Abstract 501 belongs to session 103. An abstract id with no session gives null
            // rather than an exception.
            Assert.Equal(103, ctx.getSessionByAbstract(ctx.getAbstractById(501)).SessionId);
            Assert.Null(ctx.getSessionByAbstract(new ClientAbstract { AbstractId = -1 }));
            Assert.NotEmpty(ctx.getSessionByRoadmap(ctx.Roadmap[0]));
            Assert.NotNull(ctx.getFloorPlanByType(FloorPlanType.EXHIBITION));
            var chair = ctx.getChair(session.SessionId)[0];
            Assert.Contains(ctx.getSessionChairedBy(chair.PeopleId), s => s.SessionId == session.SessionId);
            // Every pre-conference session has a date whose day lies between PreFirstDay and
            // PreLastDay, inclusive.
            Assert.All(ctx.GetPreSession(), s => Assert.InRange(s.Date.Value.Day, ctx.PreFirstDay, ctx.PreLastDay));
        }
    }
}
