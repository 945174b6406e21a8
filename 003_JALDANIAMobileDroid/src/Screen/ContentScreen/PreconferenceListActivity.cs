/*
 * Shows preconference sessions whose day and grouping are kept in the ClientDataContext singleton
 * rather than in the activity. The arrow buttons and the list fragment's next-day and previous-day
 * events all run OnDayChangedNext or OnDayChangedPrevious. Those methods move the day around a
 * ring, flip the title, reload the fragment and animate the list. The tab listener defined below
 * stores the grouping in the same context before it raises TabSelected, and the activity then
 * reloads for the current day, so the criteria is written before the refresh reads it.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Analytics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;
using JALDANIA.Mobile.Droid.Util;

namespace JALDANIA.Mobile.Droid.Screen.ContentScreen
{
	/// <summary>
	/// Lists preconference sessions for one of two days, grouped by start time or by room, with
	/// arrows and swipes to switch day.
	/// </summary>
	[Activity(Label = "PreconferenceListActivity")]
	public class PreconferenceListActivity : AppCompatActivity
	{
		/// <summary>
		/// Set once in OnCreate by an id lookup; the refresh and animation code check it for null
		/// before use.
		/// </summary>
		private ExpandableSessionListFragment sessionListFragment;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Normal-size screens stay in portrait and only flip between portrait orientations
			// with the sensor; larger screens rotate freely.
			if ((this.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
				RequestedOrientation = ScreenOrientation.SensorPortrait;

			RequestWindowFeature(WindowFeatures.ActionBar);

			// Every fresh start begins on the first preconference day and the first tab's grouping,
			// overwriting the day and criteria stored in the shared context.
			ClientDataContext.Instance.CurrentSelectPreSessionDateDay = ClientDataContext.Instance.PreFirstDay;
			ClientDataContext.Instance.PresSessionCriteria = SessionBreakdownCriteria.StartTime;

			Analytics.DefaultTracker.SetScreenName("Preconference List");
			Analytics.DefaultTracker.Send(new HitBuilders.ScreenViewBuilder().Build());

			SetContentView(Resource.Layout.preconference_list);

			var mActionBarToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_default);
			SetSupportActionBar(mActionBarToolbar);

			SupportActionBar.TitleFormatted = Html.FromHtml("PRECONFERENCE");
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);

			InitActionBar();

			//DAY DROPDOWNLIST
			var leftButton = FindViewById<ImageButton>(Resource.Id.profileLeftButton);
			var rightButton = FindViewById<ImageButton>(Resource.Id.profileRightButton);

			this.sessionListFragment = this.FragmentManager.FindFragmentById<ExpandableSessionListFragment>(Resource.Id.session_list);
			this.sessionListFragment.SessionSelected += this.OnSessionSelected;
			this.sessionListFragment.NextDaySelected += this.OnNextDay;
			this.sessionListFragment.PreviousDaySelected += this.OnPreviousDay;

			// The buttons and the fragment's day events share the same handlers, so both paths
			// fade the arrow, flip the title and reload the list in the same way.
			rightButton.Click += (sender, args) => OnDayChangedNext();
			leftButton.Click += (sender, args) => OnDayChangedPrevious();
			RefreshSessionList(ClientDataContext.Instance.CurrentSelectPreSessionDateDay);
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			// Resets only the stored day to PreFirstDay; the list picks it up on the next refresh.
			ClientDataContext.Instance.CurrentSelectPreSessionDateDay = ClientDataContext.Instance.PreFirstDay;

			base.OnConfigurationChanged(newConfig);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The toolbar's up arrow arrives as Android.Resource.Id.Home and simply finishes this
			// activity.
			int id = item.ItemId;

			if (id == Android.Resource.Id.Home)
				Finish();

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// Handler for the tab listener's TabSelected. The listener has already stored the new
		/// grouping, so this reloads the list with that grouping for the unchanged day and animates
		/// it.
		/// </summary>
		private void ItemSelected(object sender, EventArgs e)
		{
			RefreshSessionList(ClientDataContext.Instance.CurrentSelectPreSessionDateDay);
			RunSessionListAnimation();
		}

		/// <summary>
		/// Tab order matters: position 0 maps to grouping by start time and position 1 by room in
		/// OnTabListern.
		/// </summary>
		private void InitActionBar()
		{
			TabLayout tabLayout = FindViewById<TabLayout>(Resource.Id.htab_tabs);

			tabLayout.AddTab(tabLayout.NewTab().SetText("Preconference"));
			tabLayout.AddTab(tabLayout.NewTab().SetText("Room Number"));

			var tabListener = new OnTabListern();
			tabListener.TabSelected += ItemSelected;
			tabLayout.AddOnTabSelectedListener(tabListener);
		}

		/// <summary>
		/// Reads the fragment's session field, which must hold the chosen session when
		/// SessionSelected fires, and passes its SessionId to SessionDetailActivity.
		/// </summary>
		private void OnSessionSelected(object sender, EventArgs e)
		{
			var intent = new Intent(this, typeof(SessionDetailActivity));
			intent.PutExtra("SessionId", this.sessionListFragment.session.SessionId);
			StartActivity(intent);
			OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_in_left);
		}

		private void OnNextDay(object sender, EventArgs e)
		{
			OnDayChangedNext();
		}

		private void OnPreviousDay(object sender, EventArgs e)
		{
			OnDayChangedPrevious();
		}

		/// <summary>
		/// Order matters: the day is advanced before RefreshSessionList runs, because that call
		/// reads the day back from the context.
		/// </summary>
		private void OnDayChangedNext()
		{
			var button = FindViewById<ImageButton>(Resource.Id.profileRightButton);
			RunAlphaAnimation(button);

			// Days run PreFirstDay to PreLastDay in a ring: next from PreLastDay wraps to PreFirstDay.
			if (ClientDataContext.Instance.CurrentSelectPreSessionDateDay >= ClientDataContext.Instance.PreLastDay)
				ClientDataContext.Instance.CurrentSelectPreSessionDateDay = ClientDataContext.Instance.PreFirstDay;
			else
				ClientDataContext.Instance.CurrentSelectPreSessionDateDay++;

			// ShowNext also wraps from the last child to the first, so the title keeps pace with
			// the day when the flipper holds one child per day.
			var simpleViewFlipper = FindViewById<ViewFlipper>(Resource.Id.titleflipper);
			simpleViewFlipper.InAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_in_right);
			simpleViewFlipper.OutAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_out_right);
			simpleViewFlipper.ShowNext();

			RefreshSessionList(ClientDataContext.Instance.CurrentSelectPreSessionDateDay);
			RunSessionListAnimation();
		}

		private void OnDayChangedPrevious()
		{
			var button = FindViewById<ImageButton>(Resource.Id.profileLeftButton);
			RunAlphaAnimation(button);

			// Mirror of the next-day ring: with PreFirstDay 1 and PreLastDay 2, day 2 becomes 1
			// and day 1 wraps to 2. The <= test also sends any lower day to PreLastDay.
			if (ClientDataContext.Instance.CurrentSelectPreSessionDateDay <= ClientDataContext.Instance.PreFirstDay)
				ClientDataContext.Instance.CurrentSelectPreSessionDateDay = ClientDataContext.Instance.PreLastDay;
			else
				ClientDataContext.Instance.CurrentSelectPreSessionDateDay--;

			var simpleViewFlipper = FindViewById<ViewFlipper>(Resource.Id.titleflipper);
			simpleViewFlipper.InAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_in_left);
			simpleViewFlipper.OutAnimation = AnimationUtils.LoadAnimation(this, Resource.Animation.slide_out_left);
			simpleViewFlipper.ShowPrevious();

			RefreshSessionList(ClientDataContext.Instance.CurrentSelectPreSessionDateDay);
			RunSessionListAnimation();
		}

		private void RefreshSessionList(int day)
		{
			// The grouping comes from the context and the day from the argument; with no fragment,
			// the reload is skipped.
			if (this.sessionListFragment != null)
			{
				this.sessionListFragment.refreshAdapter(this, ClientDataContext.Instance.PresSessionCriteria, day);
			}

		}

		private void RunAlphaAnimation(ImageButton button)
		{
			// Fades the arrow from transparent to opaque over 500 ms; a null button skips the
			// animation.
			Animation anim = new AlphaAnimation(0.0f, 1.0f);
			anim.Duration = 500;
			anim.Reset();

			if (button != null)
			{
				button.ClearAnimation();
				button.StartAnimation(anim);
			}

		}

		private void RunSessionListAnimation()
		{
			// The set shares one interpolator between a 50 ms fade-in and a 200 ms slide down that
			// starts one full own height above (-1.0 relative to self).
			var set = new AnimationSet(true);
			Animation animation = new AlphaAnimation(0.0f, 1.0f);

			animation.Duration = 50;
			set.AddAnimation(animation);

			animation = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, -1.0f, Dimension.RelativeToSelf, 0.0f);
			animation.Duration = 200;
			set.AddAnimation(animation);

			// The 0.5 delay is a fraction of the set's longest child, 200 ms, so each row starts
			// 100 ms after the one before it; the third row begins at 200 ms.
			var controller = new LayoutAnimationController(set, 0.5f);

			if (this.sessionListFragment != null && this.sessionListFragment.list != null)
			{
				this.sessionListFragment.list.LayoutAnimation = controller;
				this.sessionListFragment.list.LayoutAnimation.Start();
			}
		}

	}

	/// <summary>
	/// Stores the grouping in ClientDataContext rather than in the event args, so TabSelected
	/// carries EventArgs.Empty and handlers read the criteria back from the context. Reselection
	/// runs the same steps, so tapping the active tab reloads the list. A position beyond 1 keeps
	/// the old criteria but still raises the event.
	/// </summary>
	public class OnTabListern : Java.Lang.Object, TabLayout.IOnTabSelectedListener
	{
		public event EventHandler TabSelected;

		public void OnTabReselected(TabLayout.Tab tab)
		{
			switch (tab.Position)
			{
				case 0:
					ClientDataContext.Instance.PresSessionCriteria = SessionBreakdownCriteria.StartTime;

					break;
				case 1:
					ClientDataContext.Instance.PresSessionCriteria = SessionBreakdownCriteria.RoomId;

					break;
			}

			TabSelected(this, EventArgs.Empty);
		}

		public void OnTabSelected(TabLayout.Tab tab)
		{
			switch (tab.Position)
			{
				case 0:
					ClientDataContext.Instance.PresSessionCriteria = SessionBreakdownCriteria.StartTime;

					break;
				case 1:
					ClientDataContext.Instance.PresSessionCriteria = SessionBreakdownCriteria.RoomId;

					break;
			}

			TabSelected(this, EventArgs.Empty);
		}

		public void OnTabUnselected(TabLayout.Tab tab)
		{
		}
	}
}
