/*
 * On each connectivity change, checks that an active network is available and connected and that
 * an XMPP username is stored. If both hold, it asks the shared XmppClientUtil instance to
 * reconnect.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace JALDANIA.Mobile.Droid
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.net.conn.CONNECTIVITY_CHANGE" })]
	public class XmppConnectionManager : BroadcastReceiver
	{
		public override void OnReceive(Context context, Intent intent)
		{
			var cm = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);

			if (cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsAvailable && cm.ActiveNetworkInfo.IsConnected)
			{
				var xmppUsername = JALDANIA.Mobile.Core.UpdateControler.GetXmppUsername();
				// With no stored username there is no account to reconnect, so nothing happens.
				if (!string.IsNullOrEmpty(xmppUsername))
				{
					XmppClientUtil.Instance.TryReconnect(context);
				}
			}
		}
	}
}
