/*
 * Hosts the programme screen: three action bar tabs that choose how sessions are grouped, arrow
 * buttons and swipes that change the day over a ViewFlipper, and the ExpandableSessionListFragment
 * declared in its layout. Shared state lives in the ClientDataContext singleton. Tabs write
 * SessionCriteria, and day changes step CurrentSelectSessionDateDay around a FirstDay–LastDay
 * ring. After either kind of change, RefreshSessionList has the fragment rebuild its adapter from
 * those two values, and a staggered list animation runs. Tapping a session opens
 * SessionDetailActivity with its id. The order of steps in OnCreate matters because the fragment
 * reads the day and criterion while the layout inflates.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;
using JALDANIA.Mobile.Data.Domain;

using Google.Analytics.Tracking;
using Android.Graphics;
using Android.Provider;
using Android.Content.Res;
using Android.Views.Animations;
using Android.Telephony;
using Android.Content.PM;


namespace JALDANIA.Mobile.Droid
{
	[Activity (Label = "ProgrammeListScreenActivity")]			
	public class ProgrammeListScreenActivity : Activity
	{
		ExpandableSessionListFragment sessionListFragment;
		protected override void OnCreate (Bundle bundle)
		{		
			base.OnCreate (bundle);
			
			//check if the app is using phone resources, then swap to portrait mode to do
			if ((Resources.Configuration.ScreenLayout & ScreenLayout.SizeMask) == ScreenLayout.SizeNormal)
				RequestedOrientation = ScreenOrientation.SensorPortrait;

			// Must come before SetContentView, because Android rejects window feature requests
			// once content has been added.
			RequestWindowFeature (WindowFeatures.ActionBar);
			// Every creation of this screen starts at FirstDay.
			ClientDataContext.Instance.CurrentSelectSessionDateDay = ClientDataContext.Instance.FirstDay;
			
			// Adding the first tab selects it, which sets SessionCriteria to StartTime through the
			// tab listener. The resulting ItemSelected call finds sessionListFragment still null
			// and skips the refresh. SetContentView then inflates the fragment with StartTime and
			// FirstDay already set.
			this.InitActionBar ();
			this.ActionBar.TitleFormatted = Html.FromHtml ("<strong>PROGRAMME</strong>");
			// InitActionBar hid the title, so it is shown again here with the bold formatted text.
			this.ActionBar.SetDisplayHomeAsUpEnabled (true);
			this.ActionBar.SetDisplayShowTitleEnabled (true);
			
			// Sets the analytics screen name first, so the app-view hit sent next is recorded
			// under it.
			EasyTracker.GetInstance(this).Set("&cd", "Programme List");
			EasyTracker.GetInstance(this).Send(MapBuilder.CreateAppView().Build());	
			
			SetContentView (Resource.Layout.ProgrammeListScreen);
			
			ImageButton Goright = this.FindViewById<ImageButton>(Resource.Id.Goright);
			ImageButton Goleft = this.FindViewById<ImageButton>(Resource.Id.Goleft);
			
			// The fragment comes from the layout, so this lookup only works after SetContentView.
			this.sessionListFragment = this.FragmentManager.FindFragmentById<ExpandableSessionListFragment>(Resource.Id.fragmentProgrammeList);
			this.sessionListFragment.SessionSelected += this.OnSessionSelected;
			this.sessionListFragment.NextDaySelected += OnNextDay;
			this.sessionListFragment.PreviousDaySelected += OnPreviousDay;
			Goright.Click +=  (sender, args) => { OnDayChangedNext (); };
			Goleft.Click +=  (sender, args) => { OnDayChangedPrevious (); };
		}
		
		public override void OnConfigurationChanged (Android.Content.Res.Configuration newConfig)
		{
			// Sets the shared day back to FirstDay when a configuration change is delivered to
			// this activity.
			ClientDataContext.Instance.CurrentSelectSessionDateDay = ClientDataContext.Instance.FirstDay;
			base.OnConfigurationChanged (newConfig);
		}
		
		/// <summary>
		/// Maps a tab position to a SessionCriteria value in the singleton and then raises
		/// TabSelected.
		/// </summary>
		public class TabListener<T>: Java.Lang.Object, ActionBar.ITabListener where T : Fragment, new() {
			T fragment;
						
			public event EventHandler TabSelected;
			
			public TabListener() {
				this.fragment = new T();
			}
			
			protected TabListener(T fragment) {
				this.fragment = fragment;
			}
			
			public void OnTabReselected (ActionBar.Tab tab, FragmentTransaction ft)
			{
				// Reselecting does the same as selecting, so tapping the current tab again
				// rebuilds and re-animates the list.
				switch(tab.Position)
				{
				case 0:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.StartTime;
					break;
				case 1:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.SessionType;
					break;
				case 2:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.RoomId;
					break;
				}
				// Positions other than 0–2 leave the criterion unchanged but still raise the
				// event.
				this.TabSelected(this, EventArgs.Empty);
			}
			
			public void OnTabSelected (ActionBar.Tab tab, FragmentTransaction ft)
			{
				// Criteria follow tab position, not tab text: tab 0 "Time Slot" selects StartTime,
				// tab 1 "Session Type" SessionType and tab 2 "Room Number" RoomId.
				// Reordering tabs in InitActionBar changes which breakdown each one gives.
				switch(tab.Position)
				{
				case 0:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.StartTime;
					break;
				case 1:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.SessionType;
					break;
				case 2:
					ClientDataContext.Instance.SessionCriteria = SessionBreakdownCriteria.RoomId;
					break;
				}
				this.TabSelected(this, EventArgs.Empty);
			}
						
			public void OnTabUnselected (ActionBar.Tab tab, FragmentTransaction ft)
			{
			}
		}
		
		
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch(item.ItemId) {
			// The action bar Home button closes this screen.
			case Android.Resource.Id.Home:
				this.Finish ();
				break;
			}
								
			return base.OnOptionsItemSelected (item);
		}
		
		/// <summary>
		/// A tab change keeps the current day and only changes the grouping.
		/// </summary>
		private void ItemSelected(object sender, EventArgs e)
		{			
			this.RefreshSessionList (ClientDataContext.Instance.CurrentSelectSessionDateDay);
			RunSessionListAnimation ();
		}
				private void InitActionBar()
		{
			this.ActionBar.SetDisplayShowTitleEnabled (false);
			
			this.ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;
			// One listener is shared by all three tabs. The tab position is what tells them apart.
			var tabListen = new TabListener<ExpandableSessionListFragment>();
			tabListen.TabSelected += ItemSelected;
						
			ActionBar.Tab tab  = this.ActionBar.NewTab();
			ActionBar.Tab tab2  = this.ActionBar.NewTab();

			tab.SetText("Time Slot");
			tab.SetTabListener(tabListen);
			
			
			
			this.ActionBar.AddTab(tab);
			
			tab2.SetText("Session Type");
			tab2.SetTabListener(tabListen);
			this.ActionBar.AddTab(tab2);
			
			

			var tab3 = this.ActionBar.NewTab();
			tab3.SetText("Room Number");
			tab3.SetTabListener(tabListen);
			this.ActionBar.AddTab(tab3);
			
			

		}
		
		private void OnSessionSelected(object sender, EventArgs e)
		{
			Intent displaySessionIntent = new Intent (this, typeof(SessionDetailActivity));
			// The detail screen gets only the id.
			displaySessionIntent.PutExtra ("SessionId", this.sessionListFragment.session.SessionId);
			
			StartActivity (displaySessionIntent);
			OverridePendingTransition(Resource.Animation.anim_fade_in, Resource.Animation.anim_fade_in);
		}
		/// <summary>
		/// Swipe events from the fragment take the same path as the arrow buttons.
		/// </summary>
		private void OnNextDay(object sender, EventArgs e)
		{
			OnDayChangedNext ();
		}
		private void OnPreviousDay(object sender, EventArgs e)
		{
			OnDayChangedPrevious ();
		}
		
		private void OnDayChangedNext()
		{
			ImageButton iButton = this.FindViewById<ImageButton>(Resource.Id.Goright);
			// Fades the tapped arrow in as feedback.
			RunAlphaAnimation(iButton);		

			// Day values run FirstDay to LastDay in a ring: next from LastDay wraps to FirstDay.
			if (ClientDataContext.Instance.CurrentSelectSessionDateDay >= ClientDataContext.Instance.LastDay)
			{
				ClientDataContext.Instance.CurrentSelectSessionDateDay = ClientDataContext.Instance.FirstDay;
			}
			else
			{
				// With FirstDay 1 and LastDay 3, day 2 steps to 3. A day already at or beyond
				// LastDay goes back to 1.
				ClientDataContext.Instance.CurrentSelectSessionDateDay++;
			}
			
			ViewFlipper viewFlipper = this.FindViewById<ViewFlipper>(Resource.Id.flipper);
				
			viewFlipper.InAnimation = AnimationUtils.LoadAnimation(this,Resource.Animation.push_left_in);
			viewFlipper.OutAnimation = AnimationUtils.LoadAnimation(this,Resource.Animation.push_left_out);			
			// The flipper advances with left-push animations whatever day value was reached,
			// including on a wrap.
			viewFlipper.ShowNext();
			
			this.RefreshSessionList (ClientDataContext.Instance.CurrentSelectSessionDateDay);
			RunSessionListAnimation ();
		}
		
		
		void OnDayChangedPrevious()
		{			
			ImageButton iButton = this.FindViewById<ImageButton>(Resource.Id.Goleft);
			RunAlphaAnimation(iButton);	
			
			// Mirror of the forward ring: previous from FirstDay wraps to LastDay.
			if (ClientDataContext.Instance.CurrentSelectSessionDateDay <= ClientDataContext.Instance.FirstDay)
			{
				ClientDataContext.Instance.CurrentSelectSessionDateDay = ClientDataContext.Instance.LastDay;
			}
			else
			{
				ClientDataContext.Instance.CurrentSelectSessionDateDay--;
			}
			
			ViewFlipper viewFlipper = this.FindViewById<ViewFlipper>(Resource.Id.flipper);
				
			// Right-push animations mirror the forward direction.
			viewFlipper.InAnimation = AnimationUtils.LoadAnimation(this,Resource.Animation.push_right_in);
			viewFlipper.OutAnimation = AnimationUtils.LoadAnimation(this,Resource.Animation.push_right_out);			
			viewFlipper.ShowPrevious();
				
			this.RefreshSessionList (ClientDataContext.Instance.CurrentSelectSessionDateDay);
			RunSessionListAnimation ();
			
		}	
		
		private void RefreshSessionList(int day)
		{
			// Null until the layout has inflated, which happens during the first tab selection in
			// OnCreate.
			if (sessionListFragment != null)
			{
				this.sessionListFragment.refreshAdapter (this, ClientDataContext.Instance.SessionCriteria, day );
			}
		}
		
		private void RunAlphaAnimation(ImageButton button)
		{
			// Fades from fully transparent to opaque over 500 ms.
			Animation animation =	new AlphaAnimation(0, 1); 
                animation.Duration = 500;
                animation.Reset();
				if (button != null)
				{
					button.ClearAnimation();
                	button.StartAnimation(animation);
				}
		}
		
		private void RunSessionListAnimation()
		{
			// true makes the fade and the slide share one interpolator.
			AnimationSet set = new AnimationSet(true);
				
			Animation animation = new AlphaAnimation(0.0f, 1.0f);
			animation.Duration = 50;
			set.AddAnimation(animation);
			
			// Each row slides down from one row height above its final place (Y from -1.0 to 0.0
			// of its own size) over 200 ms, while fading in over the first 50 ms.
			animation = new TranslateAnimation(
	            Android.Views.Animations.Dimension.RelativeToSelf, 0.0f,
	            Android.Views.Animations.Dimension.RelativeToSelf, 0.0f,
	            Android.Views.Animations.Dimension.RelativeToSelf, -1.0f,
	            Android.Views.Animations.Dimension.RelativeToSelf, 0.0f
			);
			
			animation.Duration = 200;
			set.AddAnimation(animation);
			
			// A delay of 0.5 starts each row half the animation length after the one before. With
			// the 200 ms set, that is about 100 ms per row.
			LayoutAnimationController controller = new LayoutAnimationController(set, 0.5f);
			
			if (sessionListFragment != null && sessionListFragment.list != null)
			{
				sessionListFragment.list.LayoutAnimation = controller;
				sessionListFragment.list.LayoutAnimation.Start ();
			}
			
		}
	}
}
