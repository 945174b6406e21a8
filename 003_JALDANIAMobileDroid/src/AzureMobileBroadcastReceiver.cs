/*
 * Listens for connectivity-change broadcasts. Once an active network is available and connected
 * and the stored profile id is above zero, it starts a bookmark pull through the shared
 * AzureMobileServiceUtil instance.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
	public class AzureMobileBroadcastReceiver : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			ConnectivityManager mgr = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
			if (mgr.ActiveNetworkInfo != null && mgr.ActiveNetworkInfo.IsAvailable && mgr.ActiveNetworkInfo.IsConnected)
			{
				if (UpdateControler.GetProfileId() > 0)
				{

					// Not awaited: OnReceive returns while the pull is still running.
					AzureMobileServiceUtil.Instance.SyncAsync(context);
				}
			}
		}
	}
}
