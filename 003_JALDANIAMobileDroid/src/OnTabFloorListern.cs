/*
 * Tab listener that turns each tab selection into a TabSelected event carrying the tab's text;
 * reselection and unselection do nothing.
 */
using System;

using Android.Support.Design.Widget;

namespace JALDANIA.Mobile.Droid
{
	public class OnTabFloorListern : Java.Lang.Object, TabLayout.IOnTabSelectedListener
	{
		public event EventHandler<MapChangedEventArgs> TabSelected;

		public void OnTabReselected(TabLayout.Tab tab)
		{
		}

		public void OnTabSelected(TabLayout.Tab tab)
		{
			TabSelected(this, new MapChangedEventArgs(tab.Text));
		}

		public void OnTabUnselected(TabLayout.Tab tab)
		{
		}
	}
}
