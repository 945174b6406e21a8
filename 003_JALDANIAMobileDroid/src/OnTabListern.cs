/*
 * Tab listener that puts either the session-list or the exhibition-list fragment into one
 * container through the supplied FragmentManager. Tab position 0 shows sessions and position 1
 * shows exhibitions. Selecting and reselecting a tab run the same transaction, and other positions
 * commit nothing.
 */
using System;
using Android.App;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

using Newtonsoft.Json;

namespace JALDANIA.Mobile.Droid
{
	public class OnTabListern : Java.Lang.Object, TabLayout.IOnTabSelectedListener
	{
		private GVSessionListFragment sessionsFragment = null;
		private GVExhibitionListFragment exhibitFragment = null;
		private FragmentManager fm;

		/// <summary>
		/// Keeps both fragments for the listener's lifetime, so switching tabs reuses the same
		/// instances instead of recreating them.
		/// </summary>
		public OnTabListern(GVSessionListFragment sesFragment, GVExhibitionListFragment exFragment, FragmentManager fragmentManager)
		{
			this.sessionsFragment = sesFragment;
			this.exhibitFragment = exFragment;
			this.fm = fragmentManager;
		}

		public event EventHandler TabSelected;

		/// <summary>
		/// Repeats OnTabSelected, so tapping the current tab installs its fragment again.
		/// </summary>
		public void OnTabReselected(TabLayout.Tab tab)
		{
			var ft = fm.BeginTransaction();

			switch (tab.Position)
			{
				case 0:
					if (this.sessionsFragment == null)
						ft.Add(Resource.Id.vf_attendees, this.sessionsFragment);
					else
						ft.Replace(Resource.Id.vf_attendees, this.sessionsFragment);
					ft.Commit();
					break;

				case 1:
					if (this.exhibitFragment == null)
						ft.Add(Resource.Id.vf_attendees, this.exhibitFragment);
					else
						ft.Replace(Resource.Id.vf_attendees, this.exhibitFragment);
					ft.Commit();
					break;
			}

		}

		public void OnTabSelected(TabLayout.Tab tab)
		{
			var ft = fm.BeginTransaction();

			// Replace removes whatever fragments are already in the container before adding this
			// one, so the two lists never stack.
			switch (tab.Position)
			{
				case 0:
					if (this.sessionsFragment == null)
						ft.Add(Resource.Id.vf_attendees, this.sessionsFragment);
					else
						ft.Replace(Resource.Id.vf_attendees, this.sessionsFragment);
					ft.Commit();
					break;

				case 1:
					if (this.exhibitFragment == null)
						ft.Add(Resource.Id.vf_attendees, this.exhibitFragment);
					else
						ft.Replace(Resource.Id.vf_attendees, this.exhibitFragment);
					ft.Commit();
					break;
			}



		}

		public void OnTabUnselected(TabLayout.Tab tab)
		{

		}

	}
}
