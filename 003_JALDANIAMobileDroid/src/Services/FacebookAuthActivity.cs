using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace JALDANIA.Mobile.Droid.Services
{
    /// <summary>
    /// Facebook sign-in screen for FacebookActivity. No sign-in service is reached: signing in
    /// with an account returns a new access token and the account as user id; without an account
    /// it returns the failure in "Exception"; Cancel returns Result.Canceled.
    /// </summary>
    [Activity(Label = "FacebookAuthActivity")]
    public class FacebookAuthActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>FACEBOOK</strong>");
            SetContentView(Resource.Layout.DialogSynchItineraryLayout);
            FindViewById<TextView>(Resource.Id.textViewFeedBack).Text = "Sign in to let app " + Intent.GetStringExtra("AppId")
                + " use: " + Intent.GetStringExtra("ExtendedPermissions");
            EditText account = FindViewById<EditText>(Resource.Id.editTextUsername);

            FindViewById<Button>(Resource.Id.buttonLogIn).Click += delegate
            {
                var data = new Intent();
                if (string.IsNullOrEmpty(account.Text))
                {
                    data.PutExtra("Exception", "No account given");
                }
                else
                {
                    data.PutExtra("AccessToken", Guid.NewGuid().ToString("N"));
                    data.PutExtra("UserId", account.Text);
                }
                SetResult(Result.Ok, data);
                Finish();
            };
            FindViewById<Button>(Resource.Id.buttonCancel).Click += delegate
            {
                SetResult(Result.Canceled);
                Finish();
            };
        }
    }
}
