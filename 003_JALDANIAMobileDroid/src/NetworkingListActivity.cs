/*
 * Hosts the contact list fragment and the action bar for the chat area. On creation it either asks
 * for an XMPP username through ProfileDialog or, when one is stored, reconnects the client. The
 * menu's logout item removes the XMPP account, clears the stored username and password, and closes
 * the screen. Home just closes it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using JALDANIA.Mobile.Core;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using System.Timers;
using Matrix.Xmpp;
using Android.Net;
using Google.Analytics.Tracking;
using Microsoft.WindowsAzure.MobileServices;





namespace JALDANIA.Mobile.Droid
{
	[Activity (Label = "NetworkingListActivity" )]			
	public class NetworkingListActivity : Activity
	{

		NetworkListFragment fragment;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);


			//Lock to portrait on normal-size screens
			if ((Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal) {
				// Only normal-size screens are locked to portrait; larger ones keep rotation.
				RequestedOrientation = ScreenOrientation.SensorPortrait;
			}



			// Window features must be requested before SetContentView, which is why this comes
			// before the layout call.
			RequestWindowFeature (WindowFeatures.ActionBar);
			ActionBar.SetDisplayHomeAsUpEnabled (true);
			ActionBar.SetDisplayShowTitleEnabled (true);
			ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>CHAT</strong>");


			SetContentView (Resource.Layout.Chat_List_View);

			DelegateChatSignIn ();

			fragment = FragmentManager.FindFragmentById<NetworkListFragment> (Resource.Id.newtorkingFragment);




		}


		//Menu Options Implementation


		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			// Inflate the menu; this adds items to the action bar if it is present. 

			MenuInflater.Inflate (Resource.Menu.chat_list_options_menu, menu);
			menu.FindItem (Resource.Id.logout_chat_action).SetIcon (Resource.Drawable.ic_user);

			return true;
		}

		/// <summary>
		/// Logs out from chat.
		/// </summary>
		void LogoutChat ()
		{
			// A failed account removal is only logged, so the stored credentials below are still
			// cleared.
			try{
				XmppClientUtil.Instance.RemoveXmppAccount();
			}catch(Exception){
				Console.WriteLine("Erreur Removing Account");
			}

		
			var ControlUpdate = new UpdateControler ();
			// With the username null, the next DelegateChatSignIn shows ProfileDialog instead of
			// reconnecting.
			ControlUpdate.SetXmppUsername (null);
			ControlUpdate.SetXmppPassword (null);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {

			case Android.Resource.Id.Home:   

				Finish ();

				break;

			case Resource.Id.logout_chat_action:

				LogoutChat ();
				Finish ();

				break;


			}

			// Both handled items still fall through to the base handler, whose result is returned.
			return base.OnOptionsItemSelected (item);
		}








		#region Manage Chat Connection

		/// <summary>
		/// If an xmpp username is set, reconnect; if there's no username for xmpp, display the dialog fragment to choose one
		/// </summary>
		void DelegateChatSignIn ()
		{
			var xmppUsername = UpdateControler.GetXmppUsername();


			// Null and empty both count as no username.
			if (string.IsNullOrEmpty (xmppUsername)) {


				FragmentTransaction ft = FragmentManager.BeginTransaction ();

				ProfileDialog diag = new ProfileDialog (true);

				diag.Show (ft, "dialog_fragment");

			} else {
				XmppClientUtil.Instance.TryReconnect (this);

			}

		}

		#endregion





	}
}
