/*
 * After the device finishes booting, starts the XMPP module through XmppClientUtil if an XMPP
 * username is stored; otherwise the broadcast is ignored.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
	[BroadcastReceiver]
	[IntentFilter(new[] { "android.intent.action.BOOT_COMPLETED" })]
	public class XmppServiceBootReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent)
		{
			var xmppUsername = UpdateControler.GetXmppUsername ();
			if (!string.IsNullOrEmpty (xmppUsername)) {
				XmppClientUtil.Instance.InitModule (context);
			}
		}
	}
}
