/*
 * Runs the app's chat against a prosody server started for each test on its own loopback port and
 * data folder, with a groups file that adds a third delegate. Each test signs the app in as Alice
 * through the screens, while Bob is a separate XmppClient opened with Connect, whose handlers
 * collect the messages he gets (bobInbox) and the presences he sees (bobSees). The chat works on
 * its own threads, so assertions poll with Until or ScreenWith instead of reading the screen once.
 * NewProcess runs before each start of the app and at the end, so that no client or chat state
 * passes from one test to the next.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Droid;
using Matrix.Xmpp;
using Matrix.Xmpp.Client;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// The chat against prosody (stubs/prosody, a fresh data folder and port per test). The app signs in
    /// as Alice; Bob's device is a plain client of the Matrix stand-in that the test drives.
    /// </summary>
    public class ChatTests : AppTestBase
    {
        /// <summary>
        /// User names carry \20, the JID escape for a space, and Domain turns them into bare JIDs;
        /// AppPassword is the password Alice's chat account accepts after the app signs in.
        /// </summary>
        const string Domain = "@chat.conference.example", AliceUser = @"1001\20alice\20martin\20lyon", BobUser = @"1002\20bob\20jansen\20utrecht",
            AppPassword = "alice-pass";
        readonly string data = "";
        readonly int port;
        readonly BlockingCollection<Message> bobInbox = new BlockingCollection<Message>();
        readonly ConcurrentQueue<string> bobSees = new ConcurrentQueue<string>();
        XmppClient bob;

        public ChatTests()
        {
            // Binding to port 0 lets the system choose a free loopback port, and the listener is
            // stopped at once so the server can take that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // These two variables point the app's chat connection at the server started below.
            Environment.SetEnvironmentVariable("XMPP_CONNECT_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("XMPP_CONNECT_PORT", port.ToString());
            data = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "chat-server");
            // A third delegate, offline, shows the order: online first, then by roster name (profile id first).
            Directory.CreateDirectory(data);
            // Copies the shared groups file and appends one line for Anna, in the same JID=roster
            // name form.
            File.WriteAllText(Path.Combine(data, "groups.txt"), File.ReadAllText(Path.Combine(ConferenceServiceFixture.RepoRoot, "stubs", "prosody", "groups.txt"))
                + "\n" + @"1000\20anna\20berg\20oslo" + Domain + "=1000 Anna Berg Oslo\n");
            NewProcess();
            StartServer();
        }

        public override void Dispose()
        {
            // Everything that holds a connection (the app, Bob, and the app's chat client through
            // NewProcess) is closed before the server is killed.
            base.Dispose();
            bob?.Close();
            NewProcess();
            StopServer();
        }

        // The app's chat singletons belong to one process: a new device or a restart starts without them.
        static void NewProcess()
        {
            // Closes the client of any XmppClientUtil held in the private static instance field
            // and then clears that field, so the next access to Instance builds a new client;
            // ChatManager's instance is cleared the same way, and ShowPush is set back to true.
            var util = typeof(XmppClientUtil).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            (util.GetValue(null) as XmppClientUtil)?.client.Close();
            util.SetValue(null, null);
            typeof(ChatManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = true;
        }

        void StartServer()
        {
            // start.sh receives the data folder, the port and the groups file through environment
            // variables; stderr is read to its end before WaitForExit and becomes the failure
            // message when the script exits with a code other than 0.
            var psi = new ProcessStartInfo("bash", Path.Combine(ConferenceServiceFixture.RepoRoot, "stubs", "prosody", "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
            psi.Environment["PROSODY_DATA"] = data;
            psi.Environment["PROSODY_PORT"] = port.ToString();
            psi.Environment["PROSODY_GROUPS"] = Path.Combine(data, "groups.txt");
            using (var p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, err);
            }
        }

        void StopServer()
        {
            // The server is found by the pid it wrote to prosody.pid in the data folder; it is
            // killed and waited for, so a later StartServer can bind the same port.
            using (var p = Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(data, "prosody.pid")).Trim())))
            {
                p.Kill();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Calls done every 100 ms; returns false only when a call made after the deadline still
        /// fails, which gives done the whole wait.
        /// </summary>
        static bool Until(Func<bool> done, int seconds = 20)
        {
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !done(); Thread.Sleep(100))
                if (DateTime.UtcNow > end) return false;
            return true;
        }

        static bool Bound() => XmppClientUtil.Instance.client.Status == "SessionStarted";

        // The chat works on its own threads: polls the screen until it shows the text.
        string ScreenWith(string text)
        {
            string s = "";
            // s keeps the last screen read, so a timeout reports what was on screen.
            Assert.True(Until(() => (s = host.Execute("screen")).Contains(text)), s);
            return s;
        }

        void SignIn(string password = "alice-pass")
        {
            Launch();
            host.Execute("tap homeChat");
            host.Execute("type editTextUsername alice@conference.example");
            host.Execute("type editTextPassword " + password);
            host.Execute("tap buttonLogIn");
        }

        // Signs a plain client in (registering first when asked); null when the server refuses.
        XmppClient Connect(string user, bool register, string password = "pw")
        {
            // Every client made here, including the ones that sign in as Alice, feeds bobInbox and
            // bobSees. When registering, the server's form is emptied and filled with only the
            // user name and the password. OnBind records success and sends presence so the client
            // shows as online; an error or a refused registration only ends the wait, and then
            // Connect returns null.
            var c = new XmppClient { RegisterNewAccount = register, Password = password };
            c.SetXmppDomain("chat.conference.example");
            c.SetUsername(user);
            var done = new ManualResetEventSlim();
            bool ok = false;
            c.OnRegisterInformation += (s, e) => { e.Register.RemoveAll(); e.Register.Username = user; e.Register.Password = c.Password; };
            c.OnBind += (s, e) => { ok = true; c.SendPresence(); done.Set(); };
            c.OnError += (s, e) => done.Set();
            c.OnRegisterError += (s, e) => done.Set();
            c.OnMessage += (s, e) => bobInbox.Add(e.Message);
            c.OnPresence += (s, e) => bobSees.Enqueue(e.Presence.From.Bare + " " + e.Presence.Type);
            c.Open();
            Assert.True(done.Wait(20000));
            return ok ? c : null;
        }

        void BobSends<T>(string id, MessageType type, T payload)
        {
            // The payload is serialised with the app's own XmppClientUtil, so Alice's client reads
            // it as it would read a message sent from the app.
            var m = new Message { To = new Matrix.Jid(AliceUser + Domain), Type = type, Id = id };
            m.Add(XmppClientUtil.Instance.SerializeToXElement(payload));
            bob.Send(m);
        }

        [Fact]
        public void SignInRefusesWrongPasswordThenRegistersChatAccount()
        {
            SignIn("wrong");
            // A wrong password shows the refusal dialog and leaves the stored XMPP user name
            // empty.
            Assert.Contains("-- dialog", ScreenWith("Sign in refused: check your email and password"));
            Assert.Equal("", UpdateControler.GetXmppUsername());

            host.Execute("type editTextPassword alice-pass");
            host.Execute("tap buttonLogIn");
            Assert.True(Until(Bound));
            // After sign-in the stored name is built from the profile with its capitals, and the
            // profile id is 1001.
            Assert.Equal(@"1001\20Alice\20Martin\20Lyon", UpdateControler.GetXmppUsername());
            Assert.Equal(1001, UpdateControler.GetProfileId());
            Assert.DoesNotContain("-- dialog", host.Execute("screen"));
            // The chat account's password is the delegate's own, not one fixed in the app.
            Assert.Null(Connect(AliceUser, false, "XMPP_PASSWORD_PLACEHOLDER"));
        }

        [Fact]
        public void ContactsShowPresenceOnlineFirstAndKeepItWhenTheRosterIsAskedAgain()
        {
            SignIn();
            // Before Bob connects, both contacts are offline and sorted by name, with Anna first.
            string s = ScreenWith("[1] Bob JANSEN | Utrecht | Offline");
            Assert.Contains("[0] Anna BERG | Oslo | Offline", s);

            bob = Connect(BobUser, true);
            s = ScreenWith("[0] Bob JANSEN | Utrecht | Available");
            Assert.Contains("[1] Anna BERG | Oslo | Offline", s);

            // Back from a conversation the roster is asked again; it carries no presence.
            var roster = new ManualResetEventSlim();
            // The handler is added before the conversation is opened, so the roster end that comes
            // after back is not missed.
            XmppClientUtil.Instance.client.OnRosterEnd += (o, e) => roster.Set();
            host.Execute("item listDelegate 0");
            host.Execute("back");
            Assert.True(roster.Wait(20000));
            Assert.Contains("[0] Bob JANSEN | Utrecht | Available", host.Execute("screen"));
        }

        [Fact]
        public void ConversationSendsWithReceiptsAndReceivesReadOnScreenNotifiedElsewhere()
        {
            SignIn();
            bob = Connect(BobUser, true);
            ScreenWith("[0] Bob JANSEN | Utrecht | Available");
            host.Execute("item listDelegate 0");
            host.Execute("type chat_Text hello bob");
            host.Execute("tap chat_SendButton");

            Assert.True(bobInbox.TryTake(out Message sent, 20000));
            ScreenWith("[0] Sent | - hello bob");
            // The receipt is sent only after the app has marked the message sent, so it finds the
            // message already in that state.
            Assert.True(Until(() => ChatManager.Instance.LookupMessage(sent.Id).IsSent));
            // A receipt is a Normal message carrying a RcvAck system message, with an id equal to
            // the original id plus ACK_SUFFIX.
            BobSends(sent.Id + ChatManager.ACK_SUFFIX, MessageType.Normal, new SystemMessage { Cmd = SystemMessageCmd.RcvAck });
            ScreenWith("[0] Delivered | - hello bob");

            BobSends("b1", MessageType.Chat, new JaldaniaMessage { Date = DateTime.Now, Body = "hi alice" });
            ScreenWith("[1] bob JANSEN | - hi alice");
            // A message shown in the open conversation is marked read at once, and Alice answers
            // with a receipt whose id is b1 followed by R.
            Assert.True(ChatManager.Instance.LookupMessage("b1").IsRead);
            Assert.True(bobInbox.TryTake(out Message receipt, 20000));
            Assert.Equal("b1R", receipt.Id);

            // With the conversation closed, a new message raises the unread count on the contact
            // row and gives exactly one notification.
            host.Execute("back");
            BobSends("b2", MessageType.Chat, new JaldaniaMessage { Date = DateTime.Now, Body = "are you there" });
            ScreenWith("Bob JANSEN | Utrecht | Available  1 new");
            Assert.Equal("notification: bob jansen | are you there", Assert.Single(host.Notes.FindAll(n => n.StartsWith("notification"))));
        }

        [Fact]
        public void ReconnectsWhenTheNetworkReturnsAndAtAppStart()
        {
            SignIn();
            bob = Connect(BobUser, true);
            ScreenWith("[0] Bob JANSEN | Utrecht | Available");
            host.Execute("item listDelegate 0");
            // Turning the network off and stopping the server make the stream drop, so the message
            // typed next stays Pending.
            host.Execute("net off");
            StopServer();
            Assert.True(Until(() => !XmppClientUtil.Instance.client.StreamActive));
            host.Execute("type chat_Text while offline");
            Assert.Contains("[0] Pending | - while offline", host.Execute("tap chat_SendButton"));

            // Back online the session is opened again and the pending message goes out.
            StartServer();
            host.Execute("net on");
            Assert.True(Until(Bound));
            ScreenWith("[0] Sent | - while offline");

            // A new start of the app with the name stored signs in again and gets what came meanwhile.
            bob = Connect(BobUser, false);
            // Alice's client is closed, and the test waits until Bob sees her as unavailable, so
            // b3 is sent while she is offline and the server keeps it for her.
            XmppClientUtil.Instance.client.Close();
            Assert.True(Until(() => bobSees.Contains(AliceUser + Domain + " Unavailable")));
            BobSends("b3", MessageType.Chat, new JaldaniaMessage { Date = DateTime.Now, Body = "welcome back" });
            // Once the singletons are dropped, Launch signs in again using only the stored name.
            NewProcess();
            Launch();
            Assert.True(Until(Bound));
            Assert.True(Until(() => ChatManager.Instance.LookupMessage("b3") != null));
        }

        [Fact]
        public void LogoutRemovesTheAccountAndForgetsTheName()
        {
            SignIn();
            Assert.True(Until(Bound));
            // Signing in as Alice with the app password shows that the account exists before
            // logout.
            Connect(AliceUser, false, AppPassword).Close();
            Assert.Contains("== HomeScreen", host.Execute("menu logout_chat_action"));
            Assert.Equal("", UpdateControler.GetXmppUsername());
            // Polls until the server refuses a sign-in as Alice, which shows that the account was
            // removed.
            Assert.True(Until(() => Connect(AliceUser, false, AppPassword) == null));
            Assert.Contains("Sign in with your delegate email and password", host.Execute("tap homeChat"));
        }
    }
}
