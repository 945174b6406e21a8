/*
 * Posts a notification titled with the first and last names and showing the body text; tapping it
 * opens NetworkingListActivity.
 */
using Android.Content;
using Android.Support.V4.App;
using Android.App;

namespace JALDANIA.Mobile.Droid
{
	public class NotificationUtil
	{
		public static void ManageXmppNotification (Context context, string fname, string lname, string city, string body)
		{
			var notificationManager = context.GetSystemService ("notification") as NotificationManager;

			var intent = new Intent (context, typeof(NetworkingListActivity));
			// UpdateCurrent reuses the same pending intent for request code 0 instead of creating
			// a new one.
			PendingIntent contentIntent = PendingIntent.GetActivity (context, 0, intent, PendingIntentFlags.UpdateCurrent);

			var builder = new NotificationCompat.Builder (context)
				.SetContentTitle (fname + " " + lname)
				.SetContentText (body)
				.SetContentIntent (contentIntent)
				.SetSmallIcon (Resource.Drawable.icon);

			var notification = builder.Build ();
			// The fixed id 2 makes each new notification replace the one already shown.
			notificationManager.Notify (2, notification);
		}
	}
}
