/*
 * Receives Firebase instance-ID token refreshes and registers each new token with an Azure
 * Notification Hub under an empty tag list, then logs the registration ID the hub returns.
 */
using Android.App;
using Firebase.Iid;
using Android.Util;
using System.Collections.Generic;
using WindowsAzure.Messaging;
using Firebase.Messaging;

namespace JALDANIA.Mobile.Droid
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	public class FBIIDService : FirebaseInstanceIdService
	{
		const string TAG = "MyFirebaseIIDService";
		NotificationHub hub;

		public override void OnTokenRefresh()
		{
			var refreshedToken = FirebaseInstanceId.Instance.Token;
			Log.Debug(TAG, "FCM token refreshed");
			SendRegistrationToServer(refreshedToken);
		}

		// Builds a new hub client on every call, so the hub field only ever holds the latest one;
		// Register returns the registration directly, and its ID is what gets logged.
		void SendRegistrationToServer(string token)
		{
			// Register with Notification Hubs 
			hub = new NotificationHub("<notification-hub-name>", "Endpoint=sb://<namespace>.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<shared-access-key>", this);

			var tags = new List<string>() { };
			var regID = hub.Register(token, tags.ToArray()).RegistrationId;

			Log.Debug(TAG, $"Successful registration of ID {regID}");

		}
	}
}
