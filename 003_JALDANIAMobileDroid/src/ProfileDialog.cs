using System;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Delegate sign-in: the email and password give the profile id (0 means refused) and the
	/// profile. With chat, the XMPP account is then named after the profile and registered.
	/// </summary>
	public class ProfileDialog : DialogFragment
	{
		private bool chat;
		private TextView feedback;

		public ProfileDialog (bool chat)
		{
			this.chat = chat;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.DialogSynchItineraryLayout, container, false);
			feedback = view.FindViewById<TextView> (Resource.Id.textViewFeedBack);
			feedback.Text = "Sign in with your delegate email and password";
			EditText email = view.FindViewById<EditText> (Resource.Id.editTextUsername);
			EditText password = view.FindViewById<EditText> (Resource.Id.editTextPassword);
			view.FindViewById<Button> (Resource.Id.buttonLogIn).Click += delegate {
				feedback.Text = "Signing in ...";
				string user = email.Text, pass = password.Text;
				// The web service is called off the UI thread.
				new Thread (new ThreadStart (() => SignIn (user, pass))).Start ();
			};
			// Without a sign-in the chat has nothing to show, so its screen closes too.
			view.FindViewById<Button> (Resource.Id.buttonCancel).Click += delegate {
				Dismiss ();
				if (chat)
					Activity.Finish ();
			};
			return view;
		}

		private void SignIn (string email, string password)
		{
			Activity activity = this.Activity;
			UpdateControler controler = new UpdateControler ();
			int profileId = controler.UpdateProfileId (email, password);
			ProfileInfo info = profileId == 0 ? null : controler.GetProfileInfo (email, password);
			if (info == null) {
				activity.RunOnUiThread (() => { feedback.Text = profileId == 0 ? "Sign in refused: check your email and password" : "Profile not available, try again"; });
				return;
			}
			controler.SetProfileId (profileId);
			if (chat) {
				string username = XmppUsername (profileId, info);
				controler.SetXmppUsername (username);
				controler.SetXmppPassword (password);
				XmppClientUtil.Instance.InitModuleWithLogin (username, password, activity);
			}
			activity.RunOnUiThread (() => Dismiss ());
		}

		/// <summary>
		/// "&lt;profile id&gt; &lt;first name&gt; &lt;last name&gt; &lt;city&gt;", spaces inside a part
		/// made "_", XEP-0106 escaped: the chat decodes it and reads parts 1 to 3 as first name, last
		/// name and city.
		/// </summary>
		private static string XmppUsername (int profileId, ProfileInfo info)
		{
			string plain = string.Join (" ", new [] { profileId.ToString (), info.FirstName, info.LastName, info.City }
				.Select (p => string.IsNullOrWhiteSpace (p) ? "-" : string.Join ("_", p.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries))));
			return XmppEncodingUtils.EncodeXmppString (plain);
		}
	}
}
