/*
 * Checks the app's outside services through a launched host: push notification registration and
 * display, Azure Mobile Services bookmark sync, and Facebook sharing. The client libraries expose
 * static records such as Registrations, Calls, ServerTables, PendingOperations and Posts, which
 * the tests read after driving the app. Callbacks arrive on other threads, so several tests poll
 * with short sleeps before asserting. Row builds every bookmark record, so the server and local
 * tables hold rows of one shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Facebook;
using Firebase.Iid;
using Gcm.Client;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Droid;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json.Linq;
using WindowsAzure.Messaging;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// Push notifications, bookmark sync and Facebook sharing on their stand-ins.
    /// </summary>
    public class ServicesTests : AppTestBase
    {
        [Fact]
        public void PushShowsNotificationAndOpeningItStartsLoadingScreen()
        {
            // Offline before any download, LoadingScreen stops at its dialog, so the screen opened stays in view.
            var h = Launch(online: false, screen: "LoadingScreen");
            // Dismissing the dialog leaves LoadingScreen in view, so the push and open commands
            // act on it.
            h.Execute("dialog ok");

            // The push payload is a title and a body split by '|', and they are shown together on
            // one notification line.
            Assert.Contains("notification: Keynote moved | Now in Hall A", h.Execute("push Keynote moved|Now in Hall A"));
            // Opening the notification starts LoadingScreen again, which still reports that there
            // is no connection.
            string screen = h.Execute("open");
            Assert.Contains("== LoadingScreen", screen);
            Assert.Contains("Internet Connection Required !", screen);
        }

        [Fact]
        public void StartRegistersTokenWithHubAndGcm()
        {
            // The count is taken first because the static list may still hold registrations from
            // earlier tests.
            int before = NotificationHub.Registrations.Count;
            Launch();

            for (int i = 0; i < 100 && NotificationHub.Registrations.Count == before; i++)
                Thread.Sleep(50);
            // The newest registration carries the current Firebase token as its handle.
            Assert.Equal(FirebaseInstanceId.Instance.Token, NotificationHub.Registrations.Last().PNSHandle);
            Assert.Contains("Register <GCM_SENDER_ID>", GcmClient.Calls);
        }

        [Fact]
        public void NetworkBackPullsTheSignedInDelegatesBookmarks()
        {
            var h = Launch();
            // The signed-in profile id decides which server rows the sync pulls.
            new UpdateControler().SetProfileId(1001);
            // ServerTables is locked because the sync reads it from other threads.
            lock (MobileServiceClient.ServerTables)
                MobileServiceClient.ServerTables["Bookmarks"] = new List<JObject> { Row("a", 1001, 3, "v1"), Row("b", 1002, 4, "v1") };
            var local = AzureMobileServiceUtil.Instance.MobileService.SyncContext.Store.Tables["Bookmarks"];
            // The local table starts empty, so afterwards it holds only what the pull brought in.
            local.Clear();

            h.Execute("net off");
            // Going offline pulls nothing. Coming back online pulls only rows whose UserId is
            // 1001, so row b of user 1002 is not copied.
            Assert.Empty(local);
            h.Execute("net on");
            Assert.Equal(new[] { "a" }, local.Select(r => (string)r["id"]));
        }

        [Fact]
        public void PushKeepsTheLocalChangeOverAServerConflict()
        {
            var h = Launch();
            var server = new List<JObject> { Row("c", 1001, 5, "v2") };
            lock (MobileServiceClient.ServerTables)
                MobileServiceClient.ServerTables["Bookmarks"] = server;
            var store = AzureMobileServiceUtil.Instance.MobileService.SyncContext.Store;
            // A pending local update to row c, with session 6 at version v1, meets the server's
            // row c, with session 5 at version v2.
            store.PendingOperations.Add(new MobileServiceTableOperation("Bookmarks", Row("c", 1001, 6, "v1")));

            AzureMobileServiceUtil.Instance.PushAsync(h.Activity).Wait();

            // After the push the server row holds the local value 6 and the queue is empty, so the
            // local change wins the conflict.
            Assert.Equal(6, (int)server.Single()["SessionId"]);
            Assert.Empty(store.PendingOperations);
        }

        [Fact]
        public void ShareAfterSignInPostsToTheWall()
        {
            var h = Launch();
            Assert.Contains("Would you share this information on your facebook wall",
                h.Execute("start FacebookActivity FbMessageTitle=Keynote FbMessageDescription=Opening_talk"));
            h.Execute("dialog ok");
            // With a user name typed in, the sign-in succeeds. The next test signs in without one
            // and gets a failure.
            h.Execute("type editTextUsername alice");
            h.Execute("tap buttonLogIn");

            // The toast comes from a callback off the UI thread, so Notes is polled for up to
            // about five seconds.
            for (int i = 0; i < 100 && !h.Notes.Contains("toast: Message successfuly post on your wall"); i++)
                Thread.Sleep(50);
            Assert.Contains("toast: Message successfuly post on your wall", h.Notes);
            FacebookPost post = FacebookClient.Posts.Last();
            // The post goes to the user's feed, with its name and description taken from the
            // values the activity was started with.
            Assert.Equal("me/feed", post.Path);
            Assert.Equal("Keynote", post.Parameters["name"]);
            Assert.Equal("Opening_talk", post.Parameters["description"]);
            // After posting, the app returns to Home within ten seconds.
            Assert.True(h.WaitFor("HomeScreen", System.TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void CancelledOrFailedSignInIsReported()
        {
            var h = Launch();
            h.Execute("start FacebookActivity FbMessageTitle=Keynote");
            h.Execute("dialog ok");
            // Cancelling the sign-in reports "User Cancelled" in a dialog.
            Assert.Contains("message: User Cancelled", h.Execute("tap buttonCancel"));
            h.Execute("dialog ok");
            h.Execute("back");

            // Signed in without an account: the failure comes back from the SDK off the UI thread.
            h.Execute("start FacebookActivity FbMessageTitle=Keynote");
            h.Execute("dialog ok");
            string screen = h.Execute("tap buttonLogIn");
            for (int i = 0; i < 100 && !screen.Contains("Failed to Log In"); i++)
            {
                Thread.Sleep(50);
                screen = h.Screen();
            }
            Assert.Contains("message: Reason: No account given", screen);
            Assert.Contains("== HomeScreen", h.Execute("dialog ok"));
        }

        /// <summary>
        /// Every bookmark row gets AbstractId 0 and a value in the sync version column, which the
        /// conflict test compares between server and local rows.
        /// </summary>
        static JObject Row(string id, int userId, int sessionId, string version) =>
            new JObject { ["id"] = id, ["UserId"] = userId, ["SessionId"] = sessionId, ["AbstractId"] = 0, [MobileServiceSystemColumns.Version] = version };
    }
}
