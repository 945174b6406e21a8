// Stand-in for Firebase Cloud Messaging and Instance ID: the host sets the token and delivers RemoteMessages itself.
using System;
using System.Collections.Generic;

namespace Firebase.Iid
{
	public class FirebaseInstanceIdService : Android.App.Service
	{
		public virtual void OnTokenRefresh() { }
	}

	public class FirebaseInstanceId
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
		/// <summary>This device's token; a fresh random one unless the host sets another.</summary>
		public string Token { get; set; } = Guid.NewGuid().ToString("N");
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessagingService : Android.App.Service
	{
		public virtual void OnMessageReceived(RemoteMessage message) { }
	}

	public class RemoteMessage
	{
		public string From { get; set; }
		public IDictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
	}
}
