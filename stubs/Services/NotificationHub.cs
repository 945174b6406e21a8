// Stand-in for the Azure Notification Hubs Android client: no network; each registration is kept in NotificationHub.Registrations.
using System;
using System.Collections.Generic;
using Android.Content;

namespace WindowsAzure.Messaging
{
	public class NotificationHub
	{
		public static readonly List<Registration> Registrations = new List<Registration>();

		public NotificationHub(string notificationHubPath, string connectionString, Context context)
		{
			NotificationHubPath = notificationHubPath;
			ConnectionString = connectionString;
		}

		public string NotificationHubPath { get; }
		public string ConnectionString { get; }

		public Registration Register(string pnsHandle, params string[] tags)
		{
			var registration = new Registration { RegistrationId = Guid.NewGuid().ToString("N"), NotificationHubPath = NotificationHubPath, PNSHandle = pnsHandle, Tags = tags };
			lock (Registrations)
				Registrations.Add(registration);
			return registration;
		}
	}

	public class Registration
	{
		public string RegistrationId { get; set; }
		public string NotificationHubPath { get; set; }
		public string PNSHandle { get; set; }
		public string[] Tags { get; set; }
	}
}

// Imported by the app without using a type from it.
namespace Microsoft.WindowsAzure.Messaging { class NamespaceOnly { } }
