/*
 * Shows the user's itinerary in the session list fragment declared in the layout. The fragment is
 * wired once in OnCreate and refilled on every resume with the ByItinerary grouping, for the day
 * currently selected in the shared data context. Tapping a session opens SessionDetailActivity
 * with its SessionId.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// "MY ITINERARY": the bookmarked sessions in the session list fragment; a tap opens the
    /// session's page.
    /// </summary>
    [Activity(Label = "ItineraryListScreenActivity")]
    public class ItineraryListScreenActivity : Activity
    {
        ExpandableSessionListFragment sessionListFragment;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Window features have to be requested before SetContentView adds content.
            RequestWindowFeature(WindowFeatures.ActionBar);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>MY ITINERARY</strong>");
            SetContentView(Resource.Layout.ItineraryListLayout);

            // The fragment comes from the layout, so it can only be found after SetContentView.
            sessionListFragment = FragmentManager.FindFragmentById<ExpandableSessionListFragment>(Resource.Id.itineraryListFragment);
            sessionListFragment.SessionSelected += OnSessionSelected;
        }

        /// <summary>
        /// Reloads the bookmarks on each return, so a session removed in its page is gone here.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            sessionListFragment.refreshAdapter(this, SessionBreakdownCriteria.ByItinerary, ClientDataContext.Instance.CurrentSelectSessionDateDay);
        }

        private void OnSessionSelected(object sender, EventArgs e)
        {
            Intent myIntent = new Intent(this, typeof(SessionDetailActivity));
            // session is the fragment's most recently tapped session.
            myIntent.PutExtra("SessionId", this.sessionListFragment.session.SessionId);
            this.StartActivity(myIntent);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
                this.Finish();
            return base.OnOptionsItemSelected(item);
        }
    }
}
