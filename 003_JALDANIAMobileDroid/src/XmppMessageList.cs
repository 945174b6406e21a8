/*
 * Shows and sends the messages of one conversation, chosen by the "ContactName" extra that holds
 * the contact's JID. The list comes from ChatManager. It is reloaded whenever XmppMsgReceiver gets
 * the IntentReceivedXmppMessage local broadcast or the user sends a message. ShowPush in
 * ClientDataContext is set false while the screen is started or resumed and true again on pause
 * and destroy, so it tracks whether this conversation is in front. Sending stores the message
 * first and transmits it only when a network connection is up.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using Google.Analytics.Tracking;
using Matrix.Xmpp.Base;
using Android.Support.V4.Content;
using Android.Content;
using Matrix.Xmpp;
using Android.Net;





namespace JALDANIA.Mobile.Droid
{
	[Activity (Label = "XmppMessageList")]			
	public class XmppMessageList : Activity
	{

		ListView _list;
		ListXmppMessageAdapter _adapter;
		string _contactName;
		XmppMsgReceiver _receiver;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);



			_contactName = Intent.GetStringExtra ("ContactName");

			var contact = ChatManager.Instance.GetContactInfo (_contactName);


			ActionBar.Title = contact.FirstName + " " + contact.LastName;
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			ActionBar.SetDisplayShowTitleEnabled (true);



			SetContentView (Resource.Layout.Chat_Messages_View);

			_list = FindViewById<ListView> (Resource.Id.listMsgs);

			_list.Clickable = false;


			_adapter = new ListXmppMessageAdapter (this, ChatManager.Instance.GetMessagesListForContact (_contactName));


			// The receiver shares this adapter, so a broadcast refreshes the list on screen.
			_receiver = new XmppMsgReceiver (_adapter, _contactName);


			_list.Adapter = _adapter;


			var buttonSend = FindViewById<Button> (Resource.Id.chat_SendButton);

			buttonSend.Click += OnButtonSendClick;




			JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = false;



			// TryReconnect is called here and again in OnResume, so each return to this screen
			// attempts a reconnect.
			XmppClientUtil.Instance.TryReconnect (this);
			// Registered only after the adapter exists and is attached, since OnReceive writes to
			// it.
			LocalBroadcastManager.GetInstance (this).RegisterReceiver (_receiver, new IntentFilter (AndroidConstants.IntentReceivedXmppMessage));


		}







		protected override void OnDestroy ()
		{

			JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = true;
			LocalBroadcastManager.GetInstance (this).UnregisterReceiver (_receiver);
			base.OnDestroy ();
		}



		#region Activity Lifecycle

		protected override void OnStart ()
		{
			JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = false;

			base.OnStart ();
		}

		protected override void OnPause ()
		{
			JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = true;

			base.OnPause ();
		}

		protected override void OnResume ()
		{
			XmppClientUtil.Instance.TryReconnect (this);
			
			JALDANIA.Mobile.Core.Context.ClientDataContext.Instance.ShowPush = false;
			base.OnResume ();
		}

		#endregion

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			var id = item.ItemId;

			if (id == Android.Resource.Id.Home) {
				Finish ();

			}
			return base.OnOptionsItemSelected (item);
		}




		protected override void OnStop ()
		{

			base.OnStop ();
		}



		#region Packets

		void OnButtonSendClick (object sender, EventArgs e)
		{
			try {


				var body = FindViewById<AutoCompleteTextView> (Resource.Id.chat_Text).Text;

				// An empty box does nothing: no message is stored and the box is not cleared.
				if (!String.IsNullOrEmpty (body)) {
					var msgToSend = new ClientXmppMessage ();
					msgToSend.ContactName = _contactName;
					msgToSend.IsNewMessage = false;
					msgToSend.IsReceivedMsg = false;
					msgToSend.IsRead = false;
					msgToSend.Date = DateTime.Now;
					msgToSend.Body = body;
					msgToSend.PacketID = Guid.NewGuid ().ToString ();
					msgToSend.ContactId = _contactName;
					// IsOut false makes the adapter label this row "Pending".
					msgToSend.IsOut = false;
					// Stored before the network check, so a message typed offline is kept in the
					// list.
					ChatManager.Instance.MessageUpdate (msgToSend);
					ConnectivityManager cm = (ConnectivityManager)GetSystemService (Context.ConnectivityService);

					// Online only when there is an active network that is both available and
					// connected.
					bool isOnline = cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsAvailable && cm.ActiveNetworkInfo.IsConnected;


					if (isOnline) {
						XmppClientUtil.Instance.SendMessage (msgToSend);
					}

					// Reloads from ChatManager so the new row appears.
					_adapter.Items = ChatManager.Instance.GetMessagesListForContact (_contactName);
					_adapter.NotifyDataSetChanged ();

					FindViewById<AutoCompleteTextView> (Resource.Id.chat_Text).Text = "";


					// Get an Analytics tracker.
					Google.Analytics.Tracking.Tracker tracker = EasyTracker.GetInstance (this);

					// Send an event.
					tracker.Send(MapBuilder
					             .CreateEvent ("Chat", "SendXmppMessage", "ANDROID", null)
						.Build ());



				}

			} catch {
				// Any exception in the steps above, including the send, ends here with a toast.
				Toast.MakeText (this, "Message not sent", ToastLength.Short).Show ();
			}
		}

		#endregion
	}

	class XmppMsgReceiver : BroadcastReceiver
	{
		ListXmppMessageAdapter _adapter;
		string _contactName;

		public XmppMsgReceiver (ListXmppMessageAdapter adapter, string contactName)
		{
			_adapter = adapter;
			_contactName = contactName;
		}

		public override void OnReceive (Context context, Intent intent)
		{

			// Reloads this contact's whole list; the intent's own contents are not read.
			_adapter.Items = ChatManager.Instance.GetMessagesListForContact (_contactName);
			_adapter.NotifyDataSetChanged ();

		}



	}
}
