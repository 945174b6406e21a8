/*
 * Turns each incoming Firebase data message into a system notification built from its title and
 * msg entries; tapping the notification reopens LoadingScreen.
 */
using Android.App;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Widget;

using Firebase.Messaging;

namespace JALDANIA.Mobile.Droid.Service
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class FBMessageService : FirebaseMessagingService
	{
		const string TAG = "MyFirebaseMsgService";

		/**
	   * Called when message is received.
	   *
	   * @param remoteMessage Object representing the message received from Firebase Cloud Messaging.
	   */
		public override void OnMessageReceived(RemoteMessage message)
		{
			// Both keys must be present in the message's data payload; reading a missing key
			// through the indexer throws before any notification is built.
			var title = message.Data["title"];

			var desc = message.Data["msg"];

			createNotification(title, desc);

		}


		void createNotification(string title, string desc)
		{
			Intent intent = new Intent(this, typeof(LoadingScreen));
			// ClearTop closes any activities above an existing LoadingScreen in the task when the
			// notification is opened.
			intent.AddFlags(ActivityFlags.ClearTop);
			// Request code 0 with no flags means later notifications reuse the matching
			// PendingIntent as it is, which matters little because the intent carries no extras.
			PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0 /* Request code */, intent, 0);

			Android.App.Notification notification = new NotificationCompat.Builder(this)
					.SetSmallIcon(Resource.Drawable.icon_demo)
					.SetContentIntent(pendingIntent)
					.SetContentTitle(title)
					.SetLargeIcon(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.icon_demo))
					.SetContentText(desc)
					.SetStyle(new NotificationCompat.BigTextStyle().BigText(desc))                                         
					.SetDefaults((int)NotificationDefaults.Sound)
					.SetAutoCancel(true)
                    .Build();

			// This builder is never built or shown; only notification, which carries the same sound
			// and auto-cancel settings, is posted.
			Notification.Builder builder = new Notification.Builder(this);
			builder.SetSmallIcon(Resource.Drawable.icon_demo);
			builder.SetContentIntent(pendingIntent);
			builder.SetLargeIcon(BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.icon_demo));

			builder.SetContentTitle(title);
			builder.SetContentText(desc);
			builder.SetDefaults(NotificationDefaults.Sound);
			builder.SetAutoCancel(true);

			NotificationManager notificationManager = (NotificationManager) GetSystemService(NotificationService);
			// Every message is posted with id 1, so a new message replaces the previous
			// notification instead of adding another.
			notificationManager.Notify(1, notification);
		}
	}
}
