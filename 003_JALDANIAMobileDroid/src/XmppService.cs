using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using SQLite;
using Java.Net;

using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Data;
using Android.Util;
using Matrix.Xmpp.Base;


using Matrix.Xmpp.Client;


using Matrix.Xmpp.Roster;
using Matrix;
using Matrix.Net;


using Matrix.Xmpp.Muc;
using Android.Net;
using Android.Support;
using Android.Media;

using System.Timers;
using Android.Preferences;
using Matrix.Xmpp;
using Android.Content.PM;


namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Sticky start means Android restarts the service after killing it, and each start triggers a
	/// reconnect.
	/// </summary>
	[Service]
	public class XmppService : Android.App.Service
	{

		XmppServiceBinder _binder;

		public XmppService ()
		{


		}

		public override StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId)
		{
			//We want to reconnect here, because XMPP connection is broken often if the device is sleeping.
			//Other solution would be to send ping packets every 20sec, but that would use too much battery
			TryResetXmppClient ();

			// We want this service to continue running until it is explicitly
			// stopped, so return sticky.
			return StartCommandResult.Sticky;
		}

		//Someone wants to Bind, return our object where he can get our Service from and work with it.
		public override IBinder OnBind (Intent intent)
		{
			_binder = new XmppServiceBinder (this);
			return _binder;
		}


		/// <summary>
		/// Static, so every service instance shares the one timer; each instance attaches its
		/// handler in OnCreate and detaches it in OnDestroy.
		/// </summary>
		static Timer timer = new Timer ();

		ElapsedEventHandler timerElapsed;

		//Called when the Service is first created.
		public override void OnCreate ()
		{		
			// 10 * 60000 ms = 600000 ms, so a reconnect attempt every ten minutes.
			timer.Interval = 10 * 60000d; //Try to reconnect every 10 min
			// Hook up an event handler for when the elapsed time is up.
			timerElapsed = (sender, e) => {				
				// Elapsed fires on a thread-pool thread, not the main thread.
				TryResetXmppClient ();
			};
			timer.Elapsed += timerElapsed;
			// Start the timer!
			timer.Enabled = true; 



			// Messages are received by XmppClientUtil, bound with the client's other events before it
			// connects, so none that the server sends at sign-in is missed.
				
			base.OnCreate ();
		}

		/// <summary>
		/// Reconnects the xmpp client when the device is online.
		/// </summary>
		void TryResetXmppClient ()
		{
			ConnectivityManager cm = (ConnectivityManager)GetSystemService (Context.ConnectivityService);

			// Offline or unknown network skips the reconnect entirely until the next timer tick or
			// start command.
			bool isOnline = cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsAvailable && cm.ActiveNetworkInfo.IsConnected;


			if (isOnline) {


				var xmppUsername = UpdateControler.GetXmppUsername ();

				if (!String.IsNullOrEmpty (xmppUsername)) {

					XmppClientUtil.Instance.TryReconnect (this);

				}

			}
		}




		//The system calls this method when the service is no longer used and is being destroyed. 
		//Your service should implement this to clean up any resources such as threads, registered listeners, receivers, etc.
		public override void OnDestroy ()
		{
			timer.Enabled = false;
			timer.Elapsed -= timerElapsed;
			base.OnDestroy ();
		}




	}



	//We need a Binder to talk to the Service when it's calling Bind(), we define it in this class as Binder.
	class XmppServiceBinder : Binder
	{
		/// <summary>
		/// Gives a bound caller direct access to the running service instance.
		/// </summary>
		public XmppService service { get; set; }

		public XmppServiceBinder (XmppService service)
		{
			this.service = service;
		}




	}



	//Because in OnServiceConnected() and  OnServiceDisconnected we need to make IServiceConnection.
	class XmppServiceConnection : Java.Lang.Object,IServiceConnection
	{
		public XmppServiceConnection() : base()
		{

		}

		public void OnServiceConnected (ComponentName name, IBinder service)
		{


		}

		public void OnServiceDisconnected (ComponentName name)
		{


		}
	}




}
