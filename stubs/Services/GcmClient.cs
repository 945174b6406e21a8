// Stand-in for the GCM client component: no network; the device passes the checks and Register records the sender ids.
using System.Collections.Generic;
using Android.Content;

namespace Gcm.Client
{
	public static class GcmClient
	{
		/// <summary>What the app asked, in order.</summary>
		public static readonly List<string> Calls = new List<string>();

		public static void CheckDevice(Context context) { Record("CheckDevice"); }
		public static void CheckManifest(Context context) { Record("CheckManifest"); }
		public static void Register(Context context, params string[] senderIds) { Record("Register " + string.Join(",", senderIds)); }

		static void Record(string call) { lock (Calls) Calls.Add(call); Android.Util.Log.Debug("GcmClient", call); }
	}

	public class Resource
	{
		public class String
		{
			public static int library_name;
		}
	}
}
