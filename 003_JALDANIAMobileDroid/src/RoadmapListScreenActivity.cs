/*
 * Shows sessions grouped by roadmap and opens a session's details when one is tapped. OnCreate
 * sets up the action bar and layout, logs a screen view, and finds the layout's
 * ExpandableSessionListFragment. loadData then gives the fragment one group per roadmap, holding
 * that roadmap's sessions, and only after that is SessionSelected subscribed. OnSessionSelected
 * reads the fragment's session property to build the detail intent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using System;
using System.Collections.Generic;
using Java.Lang;
using JALDANIA.Mobile.Data.Domain;
using Android.Content.PM;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core;
using Google.Analytics.Tracking;

namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "RoadmapListScreenActivity")]
    public class RoadmapListScreenActivity : Activity
    {
        #region Attributes
        ExpandableSessionListFragment sessionListFragment;  
        #endregion

        #region Activity Life Cycle
        protected override void OnCreate(Bundle bundle)
        {
            // SizeMask isolates the screen-size bits, so only a normal-size screen is locked to
            // sensor portrait; large and extra-large screens keep the default orientation.
            if ((Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
            {
                // only on normal screens
                this.RequestedOrientation = ScreenOrientation.SensorPortrait;
            }
            base.OnCreate(bundle);

            // Window features must be requested before SetContentView, because Android rejects a
            // feature request once content has been set.
            RequestWindowFeature(WindowFeatures.ActionBar);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>ROADMAPS</strong>");

            SetContentView(Resource.Layout.RoadmapList);

            EasyTracker.GetInstance(this).Set(Fields.ScreenName, "Roadmap List");
            EasyTracker.GetInstance(this).Send(MapBuilder.CreateAppView().Build());
            // The fragment is declared in the RoadmapList layout, so it can be found only after
            // SetContentView.
            sessionListFragment = FragmentManager.FindFragmentById<ExpandableSessionListFragment>(Resource.Id.sessionListFragment);

            loadData();
            sessionListFragment.SessionSelected += OnSessionSelected;
        }
        #endregion

        private void OnSessionSelected(object sender, EventArgs e)
        {
            Intent myIntent = new Intent(this, typeof(SessionDetailActivity));
            // The same slide animation is used for both the entering and the exiting screen.
            myIntent.PutExtra("SessionId", this.sessionListFragment.session.SessionId);
            this.StartActivity(myIntent);
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_in_left);
        }
        
        private void loadData()
        {
            // Groups follow the order of ClientDataContext.Instance.Roadmap, each one named after
            // its roadmap.
            IList<ExpandListItemSessionGroup> groups = new List<ExpandListItemSessionGroup>();
            foreach (ClientRoadmap row in ClientDataContext.Instance.Roadmap)
            {
                groups.Add(new ExpandListItemSessionGroup(row.Name, ClientDataContext.Instance.getSessionByRoadmap(row)));
            }
            sessionListFragment.updateData(groups);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                this.Finish();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
