/*
 * Shows the contact list from ChatManager and opens a conversation when a contact is tapped. The
 * list is reloaded on each resume, right after a roster request. It is reloaded again whenever
 * MsgReceiver gets the XmppRosterEnd local broadcast. The receiver is registered in OnCreate and
 * unregistered in OnDestroy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using Android.Support.V4.Content;
using Google.Analytics.Tracking;


namespace JALDANIA.Mobile.Droid
{
	public class NetworkListFragment : Fragment
	{

		public ListView listDelegate;
		public ListContactAdapter contactAdapter;

		MsgReceiver _receiver;

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			_receiver = new MsgReceiver (this);
			LocalBroadcastManager.GetInstance (Activity).RegisterReceiver (_receiver, new IntentFilter (AndroidConstants.XmppRosterEnd));




		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container,
		                                   Bundle savedInstanceState)
		{

			// Get our view for this fragment
			var view = inflater.Inflate (Resource.Layout.ListContact, container, false);

			listDelegate = view.FindViewById<ListView> (Resource.Id.listDelegate);

			SetHasOptionsMenu (true);

			listDelegate.Clickable = true;

			contactAdapter = new ListContactAdapter (Activity, ChatManager.Instance.GetContactsList (true));
			listDelegate.Adapter = contactAdapter;


			listDelegate.ItemClick += (sender, e) => {

				var contact = contactAdapter.Items [e.Position];

				var xmppMessageActivity = new Intent (Activity, typeof(XmppMessageList));
				// XmppMessageList reads this extra as the contact's JID for loading and sending
				// messages.
				xmppMessageActivity.PutExtra ("ContactName", contact.JID);

				StartActivity (xmppMessageActivity);
			};



			return view;
		}

		public override void OnResume ()
		{

	
			XmppClientUtil.Instance.RequestRoster ();

			// Shows what ChatManager holds now; MsgReceiver reloads again on XmppRosterEnd.
			contactAdapter.Items = ChatManager.Instance.GetContactsList (true);
			contactAdapter.NotifyDataSetChanged ();

			base.OnResume ();
		}



		public override void OnDestroy ()
		{
			
			LocalBroadcastManager.GetInstance (Activity).UnregisterReceiver (_receiver);

			base.OnDestroy ();
		}

	}



	/// <summary>
	/// Holds its fragment so that a roster broadcast can refresh that fragment's adapter.
	/// </summary>
	class MsgReceiver : BroadcastReceiver
	{
		NetworkListFragment _fragment;

		public MsgReceiver (NetworkListFragment fragment)
		{
			_fragment = fragment;
		}

		public override void OnReceive (Context context, Intent intent)
		{


			// Replaces Items rather than editing it, then redraws the list.
			_fragment.contactAdapter.Items = ChatManager.Instance.GetContactsList (true);
			_fragment.contactAdapter.NotifyDataSetChanged ();


		}



	}
}
