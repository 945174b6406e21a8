/*
 * Opens the voting page in a WebView when a network is connected, first asking the web service for
 * the page address. With no connection, it shows an alert whose button closes the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Webkit;

using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Droid.Screen
{
	[Activity(Label = "VotingActivity")]
	public class VotingActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			if ((this.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
                RequestedOrientation = ScreenOrientation.SensorPortrait;

            // Fallback address. It is replaced by the service's votingurl whenever a connection
            // exists, and it is never loaded otherwise.
            var url = "http://conference.example";

            var cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            // Needs an active network that is both available and connected; a null
            // ActiveNetworkInfo, as when there is no network at all, counts as offline.
            var activeInternet = (cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsAvailable && cm.ActiveNetworkInfo.IsConnected);
            if (activeInternet)
            {
                url = JaldaniaMobileWebserviceConsumer.consumeVotingAdress().votingurl;

                SetContentView(Resource.Layout.voting);

                var discussionWV = FindViewById<WebView>(Resource.Id.discussionWV);
                // A plain WebViewClient keeps link navigation inside this view instead of handing
                // it to a browser.
                discussionWV.SetWebViewClient(new WebViewClient());
                discussionWV.Settings.JavaScriptEnabled = true;
                discussionWV.LoadUrl(url);
                discussionWV.SetBackgroundColor(Color.ParseColor("#fff2f0ed"));
            }
            else
            {

                // In this offline branch no content view is set, so only the dialog appears.
                var alert = new AlertDialog.Builder(this);
                alert.SetTitle("Internet Connection Required !");
                alert.SetMessage("You need to be connected to internet to be able to vote");
                alert.SetPositiveButton("Ok", OkClickedFinished);

                alert.Show();
            }
		}

		private void OkClickedFinished(object sender, DialogClickEventArgs args)
		{
			Finish();
		}
	}
}
