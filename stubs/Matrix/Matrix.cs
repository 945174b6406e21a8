// Stand-in for the MatriX XMPP library: the members the app calls, speaking plain XMPP (RFC 6120/6121, XEP-0077, XEP-0199) over TCP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Matrix.Xmpp.Base;
using Matrix.Xmpp.Register;
using Matrix.Xmpp.Roster;

namespace Matrix
{
	public class EventArgs : System.EventArgs { }
	public class ExceptionEventArgs : EventArgs { public ExceptionEventArgs(Exception exception) { Exception = exception; } public Exception Exception { get; } }
	public class StanzaSentEventArgs : EventArgs { public StanzaSentEventArgs(string id) { Id = id; } public string Id { get; } }
	public class JidEventArgs : EventArgs { public JidEventArgs(Jid jid) { Jid = jid; } public Jid Jid { get; } }

	public class Jid
	{
		readonly string full;
		public Jid(string jid) { full = jid; int slash = jid.IndexOf('/'); Bare = slash < 0 ? jid : jid.Substring(0, slash); }
		public string Bare { get; }
		public override string ToString() => full;
		public static explicit operator string(Jid jid) => jid?.full;
	}
}

namespace Matrix.License
{
	// Keeps the key it is given; validates nothing.
	public static class LicenseManager
	{
		public static string License { get; private set; }
		public static void SetLicense(string license) { License = license; }
	}
}

// Namespaces the app imports without using a type from them.
namespace Matrix.Xml { class NamespaceOnly { } }
namespace Matrix.Xml.Infrastructure { class NamespaceOnly { } }
namespace Matrix.Xml.Synchronization.Items { class NamespaceOnly { } }
namespace Matrix.Xmpp.Version { class NamespaceOnly { } }
namespace Matrix.Xmpp.Muc { class NamespaceOnly { } }
namespace Matrix.Net { class NamespaceOnly { } }

namespace Matrix.Xmpp
{
	public enum PresenceType { Available, Unavailable, Subscribe, Subscribed, Unsubscribe, Unsubscribed, Probe, Error }
	public enum MessageType { Normal, Chat, Groupchat, Headline, Error }
}

namespace Matrix.Xmpp.Base
{
	// A stanza is its own XML element in the jabber:client namespace.
	public abstract class Stanza : XElement
	{
		public static readonly XNamespace Client = "jabber:client";
		protected Stanza(string name) : base(Client + name) { }
		protected Stanza(XElement received) : base(received) { }
		public string Id { get => (string)Attribute("id"); set => SetAttributeValue("id", value); }
		public Jid To { get => GetJid("to"); set => SetAttributeValue("to", value?.ToString()); }
		public Jid From { get => GetJid("from"); set => SetAttributeValue("from", value?.ToString()); }
		Jid GetJid(string name) { string v = (string)Attribute(name); return v == null ? null : new Jid(v); }
		protected T TypeAttribute<T>(T absent) where T : struct, Enum => Enum.TryParse((string)Attribute("type"), true, out T t) ? t : absent;
	}
}

namespace Matrix.Xmpp.Roster
{
	public enum Subscription { None, To, From, Both, Remove }

	public class RosterItem
	{
		public RosterItem(XElement item)
		{
			Jid = new Jid((string)item.Attribute("jid"));
			Name = (string)item.Attribute("name");
			Subscription = Enum.TryParse((string)item.Attribute("subscription"), true, out Subscription s) ? s : Subscription.None;
		}
		public Jid Jid { get; }
		public string Name { get; }
		public Subscription Subscription { get; }
	}

	public class RosterEventArgs : EventArgs { public RosterEventArgs(RosterItem item) { RosterItem = item; } public RosterItem RosterItem { get; } }
}

namespace Matrix.Xmpp.Register
{
	// The jabber:iq:register query: the form the server sends, filled in and sent back.
	public class Register : XElement
	{
		public Register(XElement query) : base(query) { }
		public string Username { get => (string)Element(Name.Namespace + "username"); set => SetElementValue(Name.Namespace + "username", value); }
		public string Password { get => (string)Element(Name.Namespace + "password"); set => SetElementValue(Name.Namespace + "password", value); }
	}

	public class RegisterEventArgs : EventArgs { public RegisterEventArgs(Register register) { Register = register; } public Register Register { get; } }
}

namespace Matrix.Xmpp.Client
{
	public class Message : Stanza
	{
		public Message() : base("message") { }
		public Message(XElement received) : base(received) { }
		public MessageType Type { get => TypeAttribute(MessageType.Normal); set => SetAttributeValue("type", value.ToString().ToLowerInvariant()); }
		public string Body => (string)Element(Name.Namespace + "body");
		public XElement FirstElement => Elements().FirstOrDefault();
	}

	public class Presence : Stanza
	{
		public Presence() : base("presence") { }
		public Presence(XElement received) : base(received) { }
		public PresenceType Type => TypeAttribute(PresenceType.Available);
	}

	public class MessageEventArgs : EventArgs { public MessageEventArgs(Message message) { Message = message; } public Message Message { get; } }
	public class PresenceEventArgs : EventArgs { public PresenceEventArgs(Presence presence) { Presence = presence; } public Presence Presence { get; } }
	public class IqEventArgs : EventArgs { public IqEventArgs(XElement iq) { Iq = iq; } public XElement Iq { get; } }

	/// <summary>
	/// One client connection. Open connects on a background thread to XMPP_CONNECT_HOST (default: the XMPP domain)
	/// port XMPP_CONNECT_PORT (default 5222), optionally registers (XEP-0077), authenticates with SASL PLAIN, binds a
	/// resource and then raises the events below for what the server sends. Events are raised on that thread.
	/// </summary>
	public class XmppClient
	{
		static readonly XNamespace Streams = "http://etherx.jabber.org/streams", Sasl = "urn:ietf:params:xml:ns:xmpp-sasl",
			BindNs = "urn:ietf:params:xml:ns:xmpp-bind", SessionNs = "urn:ietf:params:xml:ns:xmpp-session",
			RosterNs = "jabber:iq:roster", RegisterNs = "jabber:iq:register", PingNs = "urn:xmpp:ping";
		static int lastId;
		readonly object sendLock = new object();
		readonly Dictionary<string, Action<XElement>> pending = new Dictionary<string, Action<XElement>>();
		TcpClient tcp;
		NetworkStream net;
		Timer keepAlive;
		string domain;
		volatile bool closing, bound;
		bool authenticated, registered;

		public int KeepAliveInterval { get; set; }
		public bool AutoReplyToPing { get; set; }
		public bool AutoRoster { get; set; } = true;
		public bool RegisterNewAccount { get; set; }
		public string Username { get; private set; }
		public string Password { get; set; }
		public bool StreamActive { get; private set; }
		public string Status { get; private set; } = "Disconnected";

		public event EventHandler<Matrix.EventArgs> OnRegister, OnLogin, OnClose, OnRosterEnd;
		public event EventHandler<RegisterEventArgs> OnRegisterInformation;
		public event EventHandler<IqEventArgs> OnRegisterError;
		public event EventHandler<ExceptionEventArgs> OnError;
		public event EventHandler<StanzaSentEventArgs> OnStanzaSent;
		public event EventHandler<RosterEventArgs> OnRosterItem;
		public event EventHandler<JidEventArgs> OnBind;
		public event EventHandler<PresenceEventArgs> OnPresence;
		public event EventHandler<MessageEventArgs> OnMessage;

		public void SetXmppDomain(string xmppDomain) { domain = xmppDomain; }
		public void SetUsername(string username) { Username = username; }

		public void Open()
		{
			if (StreamActive)
				return;
			StreamActive = true;
			closing = bound = authenticated = registered = false;
			Status = "Connecting";
			tcp = new TcpClient();
			new Thread(Run) { IsBackground = true, Name = "XMPP " + Username }.Start();
		}

		public void Close()
		{
			if (closing || tcp == null)
				return;
			closing = true;
			try { Write("</stream:stream>"); } catch { }
			Shutdown();
		}

		/// <summary>Sends the message once the session is bound and returns its id (given or generated).</summary>
		public string Send(Message message)
		{
			if (!bound)
				throw new InvalidOperationException("XMPP session not bound");
			return SendStanza(message);
		}

		public void SendPresence() { if (bound) SendStanza(new Presence()); }

		public void RequestRoster()
		{
			if (bound)
				SendIq("get", new XElement(RosterNs + "query"), iq => { RosterItems(iq.Element(RosterNs + "query")); Fire(OnRosterEnd, new EventArgs()); });
		}

		/// <summary>Asks the server to delete the signed-in account (XEP-0077); the server then ends the stream.</summary>
		public void RemoveAccount() => SendIq("set", new XElement(RegisterNs + "query", new XElement(RegisterNs + "remove")), null);

		void Run()
		{
			try
			{
				string host = Environment.GetEnvironmentVariable("XMPP_CONNECT_HOST"), port = Environment.GetEnvironmentVariable("XMPP_CONNECT_PORT");
				tcp.Connect(string.IsNullOrEmpty(host) ? domain : host, string.IsNullOrEmpty(port) ? 5222 : int.Parse(port));
				net = tcp.GetStream();
				bool restart = true;
				while (restart && !closing) {
					restart = false;
					Write("<?xml version='1.0'?><stream:stream to='" + domain + "' version='1.0' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams'>");
					// A new reader per stream; each stanza is read as a subtree so the reader never waits past it.
					var reader = XmlReader.Create(net, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, CloseInput = false });
					reader.MoveToContent();
					Status = "Connected";
					while (!restart && reader.Read() && reader.Depth > 0) {
						if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1)
							continue;
						XElement element;
						using (XmlReader sub = reader.ReadSubtree())
							element = XElement.Load(sub);
						restart = Handle(element);
					}
				}
			}
			catch (Exception ex) {
				if (!closing)
					Fire(OnError, new ExceptionEventArgs(ex));
			}
			Shutdown();
		}

		// Returns true when the stream must be restarted (after SASL success).
		bool Handle(XElement el)
		{
			string type = (string)el.Attribute("type"), id = (string)el.Attribute("id");
			if (el.Name == Streams + "features") {
				if (authenticated) {
					bool session = el.Element(SessionNs + "session") != null;
					SendIq("set", new XElement(BindNs + "bind"), iq => Bound(iq, session));
				} else if (RegisterNewAccount && !registered) {
					registered = true;
					SendIq("get", new XElement(RegisterNs + "query"), RegisterForm);
				} else
					Authenticate();
			} else if (el.Name == Sasl + "success") {
				authenticated = true;
				Status = "Authenticated";
				Fire(OnLogin, new EventArgs());
				return true;
			} else if (el.Name == Sasl + "failure" || el.Name == Streams + "error") {
				Fire(OnError, new ExceptionEventArgs(new Exception("XMPP " + el.Name.LocalName + ": " + string.Join(" ", el.Elements().Select(e => e.Name.LocalName)))));
				Close();
			} else if (el.Name == Stanza.Client + "message")
				Fire(OnMessage, new MessageEventArgs(new Message(el)));
			else if (el.Name == Stanza.Client + "presence")
				Fire(OnPresence, new PresenceEventArgs(new Presence(el)));
			else if (el.Name == Stanza.Client + "iq") {
				if (type == "result" || type == "error") {
					Action<XElement> callback = null;
					lock (pending)
						if (id != null)
							pending.Remove(id, out callback);
					callback?.Invoke(el);
					return false;
				}
				XElement query = el.Elements().FirstOrDefault();
				if (type == "set" && query?.Name == RosterNs + "query") {
					RosterItems(query);
					SendStanza(Reply(el, "result"));
				} else if (type == "get" && query?.Name == PingNs + "ping" && AutoReplyToPing)
					SendStanza(Reply(el, "result"));
				else
					SendStanza(Reply(el, "error", new XElement(Stanza.Client + "error", new XAttribute("type", "cancel"),
						new XElement(XNamespace.Get("urn:ietf:params:xml:ns:xmpp-stanzas") + "service-unavailable"))));
			}
			return false;
		}

		void RegisterForm(XElement iq)
		{
			if ((string)iq.Attribute("type") == "error") {
				Fire(OnRegisterError, new IqEventArgs(iq));
				return;
			}
			var form = new Matrix.Xmpp.Register.Register(iq.Element(RegisterNs + "query") ?? new XElement(RegisterNs + "query"));
			Fire(OnRegisterInformation, new RegisterEventArgs(form));
			SendIq("set", form, result => {
				if ((string)result.Attribute("type") == "error")
					Fire(OnRegisterError, new IqEventArgs(result));
				else {
					Fire(OnRegister, new EventArgs());
					Authenticate();
				}
			});
		}

		void Authenticate()
		{
			string plain = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + Username + "\0" + Password));
			Write(new XElement(Sasl + "auth", new XAttribute("mechanism", "PLAIN"), plain).ToString(SaveOptions.DisableFormatting));
		}

		void Bound(XElement iq, bool session)
		{
			if ((string)iq.Attribute("type") == "error") {
				Fire(OnError, new ExceptionEventArgs(new Exception("XMPP resource bind failed")));
				Close();
				return;
			}
			var jid = new Jid((string)iq.Descendants(BindNs + "jid").FirstOrDefault());
			Action<XElement> ready = _ => {
				bound = true;
				Status = "SessionStarted";
				if (KeepAliveInterval > 0)
					keepAlive = new Timer(__ => { try { Write(" "); } catch { } }, null, KeepAliveInterval * 1000, KeepAliveInterval * 1000);
				Fire(OnBind, new JidEventArgs(jid));
				if (AutoRoster)
					RequestRoster();
			};
			if (session)
				SendIq("set", new XElement(SessionNs + "session"), ready);
			else
				ready(null);
		}

		void RosterItems(XElement query)
		{
			if (query != null)
				foreach (XElement item in query.Elements(RosterNs + "item"))
					Fire(OnRosterItem, new RosterEventArgs(new RosterItem(item)));
		}

		static XElement Reply(XElement iq, string type, XElement child = null)
		{
			string from = (string)iq.Attribute("from");
			return new XElement(Stanza.Client + "iq", new XAttribute("type", type), new XAttribute("id", (string)iq.Attribute("id") ?? ""),
				from == null ? null : new XAttribute("to", from), child);
		}

		void SendIq(string type, XElement child, Action<XElement> onAnswer)
		{
			string id = "mx" + Interlocked.Increment(ref lastId);
			lock (pending)
				pending[id] = onAnswer;
			SendStanza(new XElement(Stanza.Client + "iq", new XAttribute("type", type), new XAttribute("id", id), child));
		}

		// Writes the stanza, then reports it through OnStanzaSent from the thread pool, after the caller has its id.
		string SendStanza(XElement stanza)
		{
			string id = (string)stanza.Attribute("id");
			if (id == null)
				stanza.SetAttributeValue("id", id = "mx" + Interlocked.Increment(ref lastId));
			Write(stanza.ToString(SaveOptions.DisableFormatting));
			ThreadPool.QueueUserWorkItem(_ => Fire(OnStanzaSent, new StanzaSentEventArgs(id)));
			return id;
		}

		void Write(string xml)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(xml);
			lock (sendLock) {
				if (net == null)
					throw new InvalidOperationException("XMPP stream not open");
				net.Write(bytes, 0, bytes.Length);
			}
		}

		void Shutdown()
		{
			lock (sendLock) {
				if (tcp == null)
					return;
				tcp.Close();
				tcp = null;
				net = null;
			}
			keepAlive?.Dispose();
			StreamActive = bound = false;
			Status = "Disconnected";
			Fire(OnClose, new EventArgs());
		}

		// A failing handler is reported and does not end the connection.
		void Fire<T>(EventHandler<T> handler, T e)
		{
			try { handler?.Invoke(this, e); }
			catch (Exception ex) { Console.Error.WriteLine("[Matrix] event handler failed: " + ex); }
		}
	}
}
