/*
 * Asks the user whether to share an item on their Facebook wall, then hands log-in to
 * FacebookAuthActivity and posts to the feed with the token it returns. OnCreate shows a
 * confirmation through Alert: Ok launches the auth screen for a result, and Cancel closes this
 * activity. OnActivityResult builds a FacebookClient, reads the "me" endpoint first, and only if
 * that succeeds posts the title and description that OnCreate saved from the launching intent.
 * Either outcome of the post is reported with a toast on the UI thread, and then the activity
 * finishes.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Droid;
using Facebook;
using JALDANIA.Mobile.Droid.Services;

namespace JALDANIA.Mobile.Droid
{
	[Activity (Label = "FacebookActivity")]			
	public class FacebookActivity : Activity
	{
    private const string AppId = "YOUR_FACEBOOK_APP_ID";
    private const string ExtendedPermissions = "user_about_me,read_stream,publish_stream";

    /// <summary>
    /// Created only once auth returns a token; both requests below run through this same client.
    /// </summary>
    private FacebookClient fb;
    private string accessToken;
    private string lastMessageId;
    /// <summary>
    /// Filled from the launching intent when the user accepts, and read later inside the post
    /// continuation, so the caller must supply both extras.
    /// </summary>
    private string fbTitle;
    private string fbDescription;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
      Alert ("Information", "Would you share this information on your facebook wall", true, 
      ((result)=>{
        switch(result)
        {
          case Result.Ok:
          {   
            var intent = new Intent (this, typeof(FacebookAuthActivity));
            intent.PutExtra ("AppId", AppId);
            intent.PutExtra ("ExtendedPermissions", ExtendedPermissions);
            // Intent here is this activity's own launching intent, not the one being built; the
            // values are saved now so they survive the auth round trip.
            fbTitle = Intent.GetStringExtra("FbMessageTitle");
            fbDescription = Intent.GetStringExtra("FbMessageDescription");

            // OnActivityResult never checks request code 0; only resultCode picks the branch.
            StartActivityForResult (intent, 0);
          } break;
          case Result.Canceled:
          {
            Finish();
          }break;
        }
      }));
		}

    protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
    {
      base.OnActivityResult(requestCode, resultCode, data);

      string error;

      switch (resultCode)
      {
        case Result.Ok:
          {
            accessToken = data.GetStringExtra("AccessToken");
            var fbUserId = data.GetStringExtra("UserId");
            // Shown as the reason in the log-in failure alert if the "me" request faults.
            error = data.GetStringExtra("Exception");

            fb = new FacebookClient(accessToken);

            // The "me" read serves as a check that the token works; its result is never used.
            fb.GetTaskAsync("me").ContinueWith(t =>
            {
              if (!t.IsFaulted)
              {
                fb.PostTaskAsync("me/feed",
                            new
                            {
                              name = fbTitle,
                              link = "http://conference.example",
                              caption = "www.conference.example",
                              description = fbDescription,
                              picture = "http://www.conference.example/WebContent/Image/app_icon.png"
                            }).ContinueWith(tr =>
                            {
                              if (!tr.IsFaulted)
                              {
                                // The post answer is cast to a dictionary and its "id" entry is
                                // read, so a missing key would throw inside this continuation.
                                var result = (IDictionary<string, object>)tr.Result;
                                lastMessageId = (string)result["id"];

                                RunOnUiThread(() => {
                                  Toast.MakeText(this, "Message successfuly post on your wall", ToastLength.Long).Show();
                                });
                              }
                              else
                                RunOnUiThread(() => Toast.MakeText(this, "Message not posted on your wall", ToastLength.Long).Show());
                              // Runs after either toast, so the activity closes whether or not the
                              // post went through.
                              RunOnUiThread(Finish);
                            });
              }
              else
                RunOnUiThread(() => Alert("Failed to Log In", "Reason: " + error, false, (res) => { Finish(); }));
            });

            // Stays open until the requests answer: the alert of a failed log-in needs this screen.
            break;
          }
        case Result.Canceled:
          {
            Alert("Failed to Log In", "User Cancelled", false, (res) => { });
            break;
          }
      }
    }

    /// <summary>
    /// Shows the dialog without waiting for it. The callback runs later on a button press, with Ok,
    /// or with Canceled when CancelButton is true. Dismissing the dialog any other way calls
    /// nothing.
    /// </summary>
    public void Alert(string title, string message, bool CancelButton, Action<Result> callback)
    {
      Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
      alert.SetTitle(title);
      alert.SetMessage(message);
      alert.SetPositiveButton("Ok", (sender, e) =>
      {
        callback(Result.Ok);
      });

      if (CancelButton)
      {
        alert.SetNegativeButton("Cancel", (sender, e) =>
        {
          callback(Result.Canceled);
        });
      }

      alert.Show();
    }
  }
}
