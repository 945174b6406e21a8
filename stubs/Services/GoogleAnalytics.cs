// Stand-in for the three Google Analytics APIs the app uses (v3 binding, v2 binding, Play Services): no network; hits are kept in lists.
using System.Collections.Generic;

namespace Google.Analytics.Tracking
{
	public class Tracker
	{
		/// <summary>Every hit sent, with the tracker's fields set before it.</summary>
		public static readonly List<IDictionary<string, string>> Hits = new List<IDictionary<string, string>>();
		readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void Set(string key, string value) { lock (fields) fields[key] = value; }

		public void Send(IDictionary<string, string> hit)
		{
			Dictionary<string, string> sent;
			lock (fields)
				sent = new Dictionary<string, string>(fields);
			foreach (KeyValuePair<string, string> field in hit)
				sent[field.Key] = field.Value;
			lock (Hits)
				Hits.Add(sent);
		}
	}

	public class EasyTracker : Tracker
	{
		static readonly EasyTracker instance = new EasyTracker();
		public static EasyTracker GetInstance(Android.Content.Context context) => instance;
	}

	public class MapBuilder
	{
		readonly Dictionary<string, string> map = new Dictionary<string, string>();

		public static MapBuilder CreateAppView() => new MapBuilder().Put("&t", "appview");

		public static MapBuilder CreateEvent(string category, string action, string label, Java.Lang.Long value)
		{
			MapBuilder builder = new MapBuilder().Put("&t", "event").Put("&ec", category).Put("&ea", action).Put("&el", label);
			return value == null ? builder : builder.Put("&ev", value.ToString());
		}

		MapBuilder Put(string key, string value) { map[key] = value; return this; }

		public IDictionary<string, string> Build() => new Dictionary<string, string>(map);
	}

	public static class Fields
	{
		public const string ScreenName = "&cd";
	}
}

namespace Com.Google.Analytics.Tracking.Android
{
	public class EasyTracker
	{
		public static Tracker Tracker { get; } = new Tracker();
	}

	public class Tracker
	{
		/// <summary>Every exception reported: description and whether it was fatal.</summary>
		public static readonly List<KeyValuePair<string, bool>> Exceptions = new List<KeyValuePair<string, bool>>();

		public void SendException(string description, bool fatal)
		{
			lock (Exceptions)
				Exceptions.Add(new KeyValuePair<string, bool>(description, fatal));
		}
	}
}

namespace Android.Gms.Analytics
{
	public class GoogleAnalytics
	{
		static readonly GoogleAnalytics instance = new GoogleAnalytics();
		public static GoogleAnalytics GetInstance(Android.Content.Context context) => instance;
		public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
	}

	public class Tracker
	{
		/// <summary>Every hit sent, with the tracking id and the screen name set before it.</summary>
		public static readonly List<IDictionary<string, string>> Hits = new List<IDictionary<string, string>>();
		string screenName;

		public Tracker(string trackingId) { TrackingId = trackingId; }

		public string TrackingId { get; }
		public bool AutoActivityTracking { get; private set; }
		public bool ExceptionReporting { get; private set; }

		/// <summary>
		/// Both switches only store the flag in this stub, so nothing is sent on activity starts
		/// and no uncaught exceptions are reported, unlike the Play Services tracker, which does
		/// both once they are enabled.
		/// </summary>
		public void EnableAutoActivityTracking(bool enabled) { AutoActivityTracking = enabled; }
		public void EnableExceptionReporting(bool enabled) { ExceptionReporting = enabled; }
		public void SetScreenName(string name) { screenName = name; }

		public void Send(IDictionary<string, string> hit)
		{
			var sent = new Dictionary<string, string> { ["&tid"] = TrackingId, ["&cd"] = screenName };
			foreach (KeyValuePair<string, string> field in hit)
				sent[field.Key] = field.Value;
			lock (Hits)
				Hits.Add(sent);
		}
	}

	public class HitBuilders
	{
		public class ScreenViewBuilder
		{
			public IDictionary<string, string> Build() => new Dictionary<string, string> { ["&t"] = "screenview" };
		}
	}
}
