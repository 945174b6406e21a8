/*
 * Wires the home screen's section buttons once in OnCreate. Some buttons start another activity;
 * others put a fresh fragment into the home container. When an abstract is chosen in the abstract
 * list fragment, its page opens with the abstract's id.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Main screen: one button per section. Sections that are fragments are shown in the home
    /// container; the others start their own screen.
    /// </summary>
    [Activity(Label = "HomeScreen")]
    public class HomeScreen : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>HARBOR SUMMIT</strong>");
            SetContentView(Resource.Layout.HomeScreen);

            Open(Resource.Id.homeProgramme, typeof(ProgrammeListScreenActivity));
            Open(Resource.Id.homePreconference, typeof(Screen.ContentScreen.PreconferenceListActivity));
            Show(Resource.Id.homeAbstracts, () =>
            {
                var abstracts = new ExpandableAbstractListFragment();
                // Subscribed before the fragment is returned, so every new abstract list created
                // by a tap is connected.
                abstracts.AbstractSelected += OnAbstractSelected;
                return abstracts;
            });
            Show(Resource.Id.homeExhibitors, () => new ExhibitorListFragment());
            Open(Resource.Id.homeSearch, typeof(SearchListScreenActivity));
            Open(Resource.Id.homeRoadmaps, typeof(RoadmapListScreenActivity));
            Open(Resource.Id.homeItinerary, typeof(ItineraryListScreenActivity));
            Open(Resource.Id.homeFloorPlan, typeof(FloorPlanScreen));
            Show(Resource.Id.homeNews, () => new NewsFragment());
            Open(Resource.Id.homeMedia, typeof(Screen.MediaListActivity));
            Open(Resource.Id.homeInfo, typeof(Screen.InfoListActivity));
            Open(Resource.Id.homeVoting, typeof(Screen.VotingActivity));
            Open(Resource.Id.homeChat, typeof(NetworkingListActivity));
            Open(Resource.Id.homeSatellites, typeof(SatelitteFlipperActivity));
        }

        private void Open(int buttonId, Type activity)
        {
            // Each tap starts a new instance of the given type, which must be an Activity.
            FindViewById<Button>(buttonId).Click += delegate { StartActivity(activity); };
        }

        /// <summary>
        /// Each tap shows a new fragment in place of the one in the container.
        /// </summary>
        private void Show(int buttonId, Func<Fragment> fragment)
        {
            FindViewById<Button>(buttonId).Click += delegate
            {
                // fragment() runs on every tap, so each tap builds a new fragment that takes the
                // place of the previous one. The transaction is not added to the back stack, so
                // Back leaves the screen instead of restoring the previous fragment.
                FragmentManager.BeginTransaction().Replace(Resource.Id.homeContainer, fragment()).Commit();
            };
        }

        private void OnAbstractSelected(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(AbstractDetailActivity));
            // The fragment's abst is its last selected abstract. Its AbstractId goes in the extra
            // that AbstractDetailActivity reads.
            intent.PutExtra("AbstractId", (sender as ExpandableAbstractListFragment).abst.AbstractId);
            StartActivity(intent);
        }
    }
}
