/*
 * Creates the Google Analytics tracker on first access, with automatic activity tracking and
 * exception reporting turned on, and returns the cached instance after that.
 */
using Android.App;
using Android.Content;
using Android.Gms.Analytics;

namespace JALDANIA.Mobile.Droid.Util
{
	public class Analytics : Application
	{
		static Tracker mTracker;

		public static Tracker DefaultTracker
		{
			get
			{
				if (mTracker == null)
				{
					mTracker = GoogleAnalytics.GetInstance(Android.App.Application.Context).NewTracker("UA-XXXXXXXX-X");
					mTracker.EnableAutoActivityTracking(true);
					mTracker.EnableExceptionReporting(true);
				}
					
				return mTracker;
			}
		}
	}
}
