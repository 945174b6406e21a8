/*
 * Wraps one shared Matrix XmppClient for the Android app: it builds the client, logs in or
 * registers, and turns incoming stanzas into ChatManager updates and local broadcasts. A caller
 * first runs InitModule or InitModuleWithLogin, which store the Android context, attach the event
 * handlers and open the stream. After binding, OnBind starts XmppService, resends offline
 * messages, asks for the roster and sends presence. Messages in the sysmessage namespace are
 * handled as delivery acknowledgements; other messages become chat entries that may raise a
 * notification and get a receipt back. Reconnect throws the client away and logs in again on a
 * fresh one with the stored credentials.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using Matrix;
using Matrix.License;
using Matrix.Xmpp;
using Matrix.Xml;
using Matrix.Xmpp.Register;
using Matrix.Xmpp.Version;
using Matrix.Xmpp.Client;
using Matrix.Xmpp.Roster;
using Android.Runtime;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Util;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using System.Text;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;


namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Used as a lazily created singleton; the event handlers route through Instance, so all work
	/// lands on that one object.
	/// </summary>
	public class XmppClientUtil
	{
		static XmppClientUtil instance;

		static string Host = "chat.conference.example";
		static string Lic = "MATRIX_LICENSE_PLACEHOLDER";

		/// <summary>
		/// Replaced by BuildClient during Reconnect and RemoveXmppAccount, so handlers on the old
		/// instance must be detached first with UnbindEvents.
		/// </summary>
		public Matrix.Xmpp.Client.XmppClient client;

		/// <summary>
		/// Set by InitModule, InitModuleWithLogin and TryReconnect. OnBind and
		/// xmppClient_OnRegister use it without a null check, so one of these must run before the
		/// stream binds.
		/// </summary>
		public Context _context;


		public static XmppClientUtil Instance {
			get {
				if (instance == null) {
					instance = new XmppClientUtil ();
				}
				return instance;
			}
		}

		public XmppClientUtil ()
		{
			// The license is set before BuildClient so the first client is already created under
			// it.
			LicenseManager.SetLicense(Lic);

			BuildClient();
		}

		/// <summary>
		/// Creates an unbound, unopened client; handlers are attached later by BindEvents.
		/// AutoRoster is off, so the roster arrives only through the explicit RequestRoster in
		/// OnBind.
		/// </summary>
		private void BuildClient()
		{
			System.Console.Out.WriteLine ("Build client");

			client = new Matrix.Xmpp.Client.XmppClient();

			client.KeepAliveInterval = 60;

			client.AutoReplyToPing = true;

			client.SetXmppDomain(Host);

			client.AutoRoster = false;

		}

		// init the module with existing user
		public void InitModule(Context context) {
			_context = context;
			BindEvents ();
			Console.Out.WriteLine ("Logging in with username " + UpdateControler.GetXmppUsername());
			client.SetUsername(UpdateControler.GetXmppUsername());
			client.Password = UpdateControler.GetXmppPassword();
			// Open runs only on an inactive stream, so a call on a live connection just rebinds
			// the handlers and changes the stored credentials.
			if (!client.StreamActive) {
				client.Open ();
			}
		}

		public void InitModuleWithLogin(string username, string password, Context context) {
			_context = context;
			BindEvents ();
			client.OnRegister += new EventHandler<Matrix.EventArgs>(xmppClient_OnRegister);
			client.OnRegisterInformation += new EventHandler<RegisterEventArgs>(xmppClient_OnRegisterInformation);
			client.OnRegisterError += new EventHandler<IqEventArgs>(xmppClient_OnRegisterError);
			client.SetUsername(username);
			client.Password = password;
			// With RegisterNewAccount set, opening the stream registers the account;
			// xmppClient_OnRegisterInformation fills the form from the username and password set
			// here.
			client.RegisterNewAccount=true;
			if (!client.StreamActive) {
				client.Open();
			}
		}
		public void RemoveXmppAccount() {

			System.Console.Out.WriteLine ("Removing Account");
			// Nothing happens on a closed stream. Handlers are detached first, and only OnError is
			// put back, so a failure during removal still closes that client.
			if(client != null && (client.StreamActive)) {
				UnbindEvents ();
				client.OnError += OnError;
				client.RemoveAccount();

				// The new client has no handlers and is not open; InitModule must run before it is
				// used again.
				BuildClient ();

			}
		}

		public void RequestRoster() {

			// With no active stream the request is dropped, not queued; SendPresence below follows
			// the same rule.
			if(client != null && (client.StreamActive)) {
				System.Console.Out.WriteLine ("Roster Request");
				client.RequestRoster();
			}
		}

		public void SendPresence() {

			if(client != null && (client.StreamActive)) {
				System.Console.Out.WriteLine ("Send Presence");
				client.SendPresence();
			}
		}

		public void ReceivePresence (Matrix.Xmpp.Client.Presence presence, Context context) {

			System.Console.Out.WriteLine ("Presence update : " + presence.From.Bare + " " + presence.Type);

			// Any presence type other than Available is passed as null, so for example Unavailable
			// and Subscribe both clear the contact's status.
			ChatManager.Instance.PresenceUpdate(presence.From.Bare, presence.Type==Matrix.Xmpp.PresenceType.Available ? "Available" : null);
			Intent intent = new Intent (AndroidConstants.XmppPresenceReceived);
			LocalBroadcastManager.GetInstance (context).SendBroadcast (intent);

		}

		public void ReceiveMessage(Matrix.Xmpp.Client.Message message, Context context) {

			// Stanzas without a sender are dropped before any broadcast is sent.
			if (message.From == null) {
				return;
			}

			if (message.FirstElement.Name.NamespaceName.Equals ("jaldania:sysmessage")) {
				SystemMessage systemMsg = Deserialize<SystemMessage> (message.FirstElement);

				System.Console.Out.WriteLine ("System message : " + systemMsg.Cmd + " " + systemMsg.Body);

				// The acknowledgement's stanza id is used to find the sent message. Only a match
				// is marked delivered; unknown ids are ignored.
				ClientXmppMessage ackMessage = ChatManager.Instance.LookupMessageByAckID (message.Id);
				if (ackMessage != null) {
					ackMessage.IsDelivered = true;
					System.Console.Out.WriteLine ("System message : update message");
					ChatManager.Instance.MessageUpdate (ackMessage);				
				}
			} else {
				JaldaniaMessage m = Deserialize<JaldaniaMessage> (message.FirstElement);

				System.Console.Out.WriteLine ("Info message : " + m.Body);

				// ContactName and ContactId both hold the sender's bare JID, and PacketID keeps
				// the incoming id so the receipt can be derived from it.
				ClientXmppMessage clientXmppMsg = new ClientXmppMessage {
					ContactName = message.From.Bare,
					IsNewMessage = true,
					IsReceivedMsg = true,
					IsRead = false,
					Date = m.Date,
					Body = m.Body,
					PacketID = message.Id,
					ContactId = message.From.Bare
				};

				ChatManager.Instance.MessageUpdate (clientXmppMsg);

				if (ClientDataContext.Instance.ShowPush) {
				  string firstName = XmppEncodingUtils.DecodeXmppEncodedString(clientXmppMsg.ContactName);
					string lastName = " ";
					string city = " ";
					// firstName defaults to the whole decoded name. Index 0 is skipped; if the
					// split gives fewer than four parts, the indexing throws and the catch keeps
					// what was set so far. With three parts, for example, the first and last names
					// are taken and city stays " ".
					try {
						string[] splitted = XmppEncodingUtils.GetSplittedString(XmppEncodingUtils.DecodeXmppEncodedString(clientXmppMsg.ContactName));
						firstName=splitted[1];
						lastName=splitted[2];
						city = splitted[3];
					}
					catch {
					}
					NotificationUtil.ManageXmppNotification(context, firstName, lastName, city, m.Body);
				}
				// The receipt is sent whether or not a notification was shown.
				SendDeliveredMsg (clientXmppMsg, message.Id);
			}

			// Both broadcasts go out for acknowledgements and chat messages alike.
			Intent intent = new Intent (AndroidConstants.IntentReceivedXmppMessage);
			Intent intent2 = new Intent (AndroidConstants.XmppRosterEnd);
			LocalBroadcastManager.GetInstance (context).SendBroadcast (intent);
			LocalBroadcastManager.GetInstance (context).SendBroadcast (intent2);

		}


		// try to reconnect
		public void Reconnect () {

			System.Console.Out.WriteLine ("Reconnecting ... previous status was : " + client.Status);

			try {
				client.Close ();
			}
			catch (Exception e) {
				System.Console.Out.WriteLine ("[XMPP] Reconnect - Cannot close socket" + e);
			}

			System.Console.Out.WriteLine ("Module reinitialized for reconnection");

			// A fresh client is built, not the closed one reopened; the old one's handlers are removed
			// first, so its late events do not act on the new one. InitModule then binds handlers and
			// opens it with the stored username and password, so _context must already be set.
			UnbindEvents ();
			BuildClient ();
			InitModule (_context);

		}

		public void TryReconnect (Context context) {
			System.Console.Out.WriteLine ("[XMPP] TRy reconnect ");
			_context = context;
			// Acts only when there is no client or its stream is inactive. XmppService is stopped
			// before Reconnect, and OnBind starts it again once the new session binds. Any
			// exception is swallowed.
			try {
				if (client == null) {
					System.Console.Out.WriteLine ("[XMPP] TRy reconnect new client ");
					Intent intent = new Intent(context, typeof(XmppService));
					context.StopService(intent);

					Reconnect();
				}
				else if (!client.StreamActive) {
					System.Console.Out.WriteLine ("[XMPP] TRy reconnect open client ");
					Intent intent = new Intent(context, typeof(XmppService));
					context.StopService(intent);

					Reconnect();
				}

			}
			catch (Exception) {
			}

		}

		/// <summary>
		/// Fires for every outgoing stanza. Only stanzas whose id matches a stored message are
		/// marked sent, but the broadcasts go out each time.
		/// </summary>
		private void OnStanzaSent(object sender, Matrix.StanzaSentEventArgs e) {
			ClientXmppMessage message = ChatManager.Instance.LookupMessageByStanzaID (e.Id);

			if (message != null) {

				System.Console.Out.WriteLine ("Message " + e.Id + " sent !");

				message.IsSent=true;
				ChatManager.Instance.MessageUpdate(message);
			}
			if (_context != null) {
				Intent intent = new Intent (AndroidConstants.IntentReceivedXmppMessage);
				Intent intent2 = new Intent (AndroidConstants.XmppRosterEnd);
				LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent);
				LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent2);
			}
		}

		private void OnMessage(object sender, MessageEventArgs e) {
			Instance.ReceiveMessage (e.Message, _context);
		}

		private void OnPresence(object sender, PresenceEventArgs e) {
			Instance.ReceivePresence (e.Presence, _context);
		}

		private void OnError(object sender, Matrix.ExceptionEventArgs e) {

			// Only closes the stream of the client that failed; reconnecting is left to TryReconnect.
			((Matrix.Xmpp.Client.XmppClient)sender).Close ();
		}

		private void OnRosterItem(object sender, Matrix.Xmpp.Roster.RosterEventArgs e) {

			if ( e.RosterItem.Subscription== Subscription.Remove)
				ChatManager.Instance.ContactRemove ((string)e.RosterItem.Jid);
			else
				ChatManager.Instance.ContactUpdate (RosterItemToContact (e.RosterItem));
			if (_context != null) {
				Intent intent = new Intent (AndroidConstants.XmppRosterEnd);
				LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent);
			}

		}

		private void OnBind(object sender, Matrix.JidEventArgs e) {

			// Order after binding: service start, offline resend, roster request, then presence. A
			// failing presence send is ignored.
			Intent intent = new Intent (Instance._context, typeof(XmppService));
			Instance._context.StartService (intent);
			ResendOfflineMessage ();
			RequestRoster ();
			try {
				client.SendPresence ();
			}
			catch {
			}
		}

		private void OnLogin(object sender, Matrix.EventArgs e) {

			System.Console.Out.WriteLine ("[XMPP] Login : "+ e);
		}

		private void OnClose(object sender, Matrix.EventArgs e) {

			System.Console.Out.WriteLine ("On close : " + e.ToString ());
		}

		private void OnRosterEnd(object sender, Matrix.EventArgs e) {
			// Tells ChatManager the roster is complete, then refreshes listeners with the same two
			// broadcasts used for messages.
			ChatManager.Instance.RosterReceived ();
			if (_context != null) {
				if (_context != null) {
					Intent intent = new Intent (AndroidConstants.IntentReceivedXmppMessage);
					Intent intent2 = new Intent (AndroidConstants.XmppRosterEnd);
					LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent);
					LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent2);
				}
			}
		}

		private void BindEvents() {
			// Unbinding first keeps repeated calls from subscribing twice; in C# removing a
			// handler that is not attached does nothing. The registration handlers are not part of
			// this pair.
			UnbindEvents ();
			client.OnError += OnError;
			client.OnStanzaSent += OnStanzaSent;
			client.OnClose += OnClose;
			client.OnRosterEnd += OnRosterEnd;
			client.OnRosterItem += OnRosterItem;
			client.OnLogin += OnLogin;
			client.OnBind += OnBind;
			client.OnPresence += OnPresence;
			client.OnMessage += OnMessage;

		}

		private void UnbindEvents() {
			client.OnError -= OnError;
			client.OnStanzaSent -= OnStanzaSent;
			client.OnClose -= OnClose;
			client.OnRosterEnd -= OnRosterEnd;
			client.OnRosterItem -= OnRosterItem;
			client.OnLogin -= OnLogin;
			client.OnBind -= OnBind;
			client.OnPresence -= OnPresence;
			client.OnMessage -= OnMessage;

		}

		/// <summary>
		/// Returns null for removed items; OnRosterItem handles removals before calling this. The
		/// name splitting works as in ReceiveMessage; LastName is upper-cased with invariant
		/// culture, and Name and User both keep the whole decoded name.
		/// </summary>
		private static ClientContact RosterItemToContact(RosterItem rosterItem) {
			if (rosterItem.Subscription == Subscription.Remove)
				return null;
		 string firstName = XmppEncodingUtils.DecodeXmppEncodedString(rosterItem.Name);
			string lastName = " ";
			string city = " ";
			try {
				string[] splitted = XmppEncodingUtils.GetSplittedString(XmppEncodingUtils.DecodeXmppEncodedString(rosterItem.Name));
				firstName=splitted[1];
				lastName=splitted[2];
				city = splitted[3];
			}
			catch {
			}
			return new ClientContact {
				Name = XmppEncodingUtils.DecodeXmppEncodedString(rosterItem.Name),
				JID = rosterItem.Jid.Bare,
				User = XmppEncodingUtils.DecodeXmppEncodedString(rosterItem.Name),
				City = city,
				FirstName=firstName,
				LastName=lastName.ToUpperInvariant(),
				InRoster=true,
			};
		}

		private void xmppClient_OnRegisterInformation(object sender, RegisterEventArgs e)
		{
			// The form the server sent is cleared, so only the username and password are
			// submitted.
			e.Register.RemoveAll();
			e.Register.Username = client.Username;
			e.Register.Password = client.Password;
		}

		private void xmppClient_OnRegister(object sender, System.EventArgs e)
		{
			Intent intent = new Intent(_context, typeof(XmppService));
			_context.StartService (intent);
		}

		private void xmppClient_OnRegisterError(object sender, IqEventArgs e)
		{
			// Reconnect logs in through InitModule with the credentials from UpdateControler, not
			// the ones given for registration, and the rebuilt client does not have
			// RegisterNewAccount set.
			Reconnect();
		}

		/// <summary>
		/// The element is turned into text and then into UTF-8 bytes. Its name and namespace must
		/// match what XmlSerializer expects for T, or Deserialize throws to the ReceiveMessage
		/// caller.
		/// </summary>
		private T Deserialize<T>(XElement el)
		{	  
			using (MemoryStream reader = new MemoryStream(Encoding.UTF8.GetBytes(el.ToString()))) {
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				return (T) serializer.Deserialize(reader);
			}
		}

		private void ResendOfflineMessage() {
			// Each message is tried on its own, so one failure does not stop the others.
			foreach (ClientXmppMessage k in ChatManager.Instance.GetOfflineMessages())
			{
				try {
					SendMessage (k);
				} catch {
				}
			}
		}

		public XElement SerializeToXElement<T>(T source)
		{
			XDocument doc = new XDocument();
			var serializer = new XmlSerializer(typeof(T));
			// The writer is closed before Root is read, so the serialized content has been flushed
			// into the document.
			using (var writer = doc.CreateWriter())
			{
				serializer.Serialize(writer, source);
				writer.Close();
			}
			return doc.Root;
		}

		public void SendMessage(ClientXmppMessage message) {

			// Id reuses PacketID, so a message resent from the offline list goes out again under
			// the same id.
			Matrix.Xmpp.Client.Message m = new Matrix.Xmpp.Client.Message () {
				Type = MessageType.Chat,
				To = new Jid(message.ContactName),
				Id = message.PacketID
			};
			var msg=new JaldaniaMessage{ Date= message.Date, Body = message.Body};
			m.Add(this.SerializeToXElement<JaldaniaMessage>(msg));
			try {
				// The stanza id is what OnStanzaSent looks up; it is kept before sending, as the client
				// may report the stanza sent before Send returns. If Send throws, IsOut stays as it
				// was, yet the message is still passed to MessageUpdate.
				message.stanzaID=m.Id;
				this.client.Send (m);
				message.IsOut=true;

			} catch (Exception) {
			}
			if (_context != null) {
				Intent intent = new Intent(AndroidConstants.IntentReceivedXmppMessage);
				Intent intent2 = new Intent (AndroidConstants.XmppRosterEnd);
				LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent);
				LocalBroadcastManager.GetInstance (_context).SendBroadcast (intent2);
			}
			ChatManager.Instance.MessageUpdate (message);
		}

		public void SendDeliveredMsg(ClientXmppMessage message, string originalMsgId) {

			// The receipt id is the original id with "R" appended, for example "m42" becomes
			// "m42R". It is sent as a Normal message carrying a RcvAck SystemMessage.
			Matrix.Xmpp.Client.Message m = new Matrix.Xmpp.Client.Message () {
				To = new Jid(message.ContactId),
				Type = MessageType.Normal,
				Id=originalMsgId+"R"
			};
			var sysMsg= new SystemMessage(){ Date= message.Date, To=message.ContactId, Cmd=SystemMessageCmd.RcvAck};

			m.Add(this.SerializeToXElement<SystemMessage>(sysMsg));
			// On success IsOut is set on the received message; MessageUpdate runs only when Send
			// throws.
			try {
				this.client.Send (m);
				message.IsOut=true;

			} catch (Exception) {
				ChatManager.Instance.MessageUpdate (message);
			}
		}
	}

	public enum ListGroupChildType
	{
		Session,Abstract,Exhibitor,People
		,GVExhibitor,MelbourneEvent
	}
}
