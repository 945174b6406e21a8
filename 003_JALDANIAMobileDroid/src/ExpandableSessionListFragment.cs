/*
 * Shows sessions in an expandable list whose groups come from a breakdown criterion and a selected
 * day, and turns touch gestures into events for the hosting activity. When the view is first
 * created, the fragment builds a ListExpandableSessionAdapter from
 * SessionBreakdownManager.getGroupedSession, reading the criterion and day from the shared
 * ClientDataContext singleton. After that the host swaps in new adapters through refreshAdapter or
 * updateData. Tapping a child stores its ClientSession in session and raises SessionSelected.
 * Touches on the list and root view pass through SessionTouchListener to a GestureDetector, and
 * horizontal flings become NextDaySelected or PreviousDaySelected. On the programme screen the
 * action bar search filters the adapter and expands or collapses every group.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;

using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;
using JALDANIA.Mobile.Data;
using JALDANIA.Mobile.Data.Domain;

using Matrix.Xml;
using Matrix.Xml.Infrastructure;
using Matrix.Xml.Synchronization.Items;
using Google.Analytics.Tracking;
using Android.Views.InputMethods;
using Android.Text;
using Android.Views.Animations;


namespace JALDANIA.Mobile.Droid
{	
	public class ExpandableSessionListFragment : Fragment
	{
		/// <summary>
		/// Public so the host activity can set a layout animation on the list. refreshAdapter and
		/// updateData look it up again through the activity.
		/// </summary>
		public ExpandableListView list;
		
		// Property to hold the selected session
		public ClientSession session {get; set;}
		
		/// <summary>
		/// Raised after session has been set, with a SessionSelected argument carrying the same
		/// session, so handlers can read it either way.
		/// </summary>
		public event EventHandler SessionSelected;
		/// <summary>
		/// Both day events are raised with a null sender and null arguments, so handlers must not
		/// rely on either.
		/// </summary>
		public event EventHandler NextDaySelected;
		public event EventHandler PreviousDaySelected;
		
				
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}		
				
		/// <summary>
		/// The adapter chosen depends on the hosting activity: the programme screen opens grouped
		/// as its selected tab says with search enabled, the itinerary screen groups by itinerary. Any other
		/// host gets no adapter, and the ChildClick handler is still attached.
		/// </summary>
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)		
		{
			// Kept in a field so the root view can also get the gesture touch listener.
			view = inflater.Inflate (Resource.Layout.SessionExpandableListViewItem, container, false);
			
			list = view.FindViewById<ExpandableListView> (Resource.Id.lvExpandSession);
			SessionBreakdownManager breakdownMgr = new SessionBreakdownManager();
			
			// Only the programme screen enables the options menu, so the search menu callbacks
			// below run only there.
			if (inflater.Context is ProgrammeListScreenActivity) 
			{
				this.SetHasOptionsMenu(true);
				var sessionAdapter = 
					new ListExpandableSessionAdapter(this.Activity, 
					                                 breakdownMgr.getGroupedSession(ClientDataContext.Instance.SessionCriteria, ClientDataContext.Instance.CurrentSelectSessionDateDay));
				list.SetAdapter (sessionAdapter);
				list.TextFilterEnabled = true;
			}
	
			// On the itinerary screen the grouping is always ByItinerary for the current day,
			// whatever the stored SessionCriteria is.
			if (inflater.Context is ItineraryListScreenActivity) 
			{	
				var sessionAdapter = 
					new ListExpandableSessionAdapter(this.Activity, 
					                                 breakdownMgr.getGroupedSession(SessionBreakdownCriteria.ByItinerary, ClientDataContext.Instance.CurrentSelectSessionDateDay));
				
				list.SetAdapter (sessionAdapter);
			}
			
			list.ChildClick += new EventHandler<ExpandableListView.ChildClickEventArgs>(OnChildClick);
			
			var gestureDetector = new GestureDetector(this.Activity, new SessionGestureDetectorListener (this.Activity, this));
			var gestureListener = new SessionTouchListener (gestureDetector);
			list.SetOnTouchListener (gestureListener);
			// The listener is set on both the list and the root view, so flings over empty space
			// around the list are also detected.
			view.SetOnTouchListener (gestureListener);
			
			return view;
		}
		
		public void updateData (IList<ExpandListItemSessionGroup> data)
		{
			// Finds the list through the hosting activity, so the fragment must be attached when
			// this is called.
			this.list = this.Activity.FindViewById<ExpandableListView> (Resource.Id.lvExpandSession);
			ListExpandableSessionAdapter sessionAdapter = new ListExpandableSessionAdapter (this.Activity, data);
			list.SetAdapter (sessionAdapter);	
		}
		
		/// <summary>
		/// Builds a new adapter from freshly grouped data on every call. Any search filter applied
		/// to the previous adapter is not carried over.
		/// </summary>
		public void refreshAdapter (Activity activity, SessionBreakdownCriteria criteria, int day)
		{
			this.list = activity.FindViewById<ExpandableListView> (Resource.Id.lvExpandSession);
			SessionBreakdownManager breakdownMgr = new SessionBreakdownManager();
			var sessionAdapter = 
					new ListExpandableSessionAdapter(activity, 
					                                 breakdownMgr.getGroupedSession(criteria, day));
			list.SetAdapter (sessionAdapter);
		}
		
		public override void OnAttach (Activity activity)
		{
						
			base.OnAttach (activity);
		}

		public override void OnResume ()
		{		
			
			base.OnResume ();
		}
			
		public override void OnPrepareOptionsMenu (IMenu menu)
		{
			// this method will be called as the action bar is attempting to restore the views,
			// hence a good time to style these views.
			IMenuItem item = menu.FindItem(Resource.Id.Search);
			SearchView searchView = (SearchView)item.ActionView;
			// Platform view ids are looked up by name at run time. The search button icon is
			// replaced, and the query text, hint, highlight and link colours are all set to white.
			int searchImgId = this.Resources.GetIdentifier("android:id/search_button", null, null);
    		var searchPlate = searchView.FindViewById<ImageView>(searchImgId);
    		searchPlate.SetImageResource(Resource.Drawable.ic_search);
					
			int textViewID = this.Resources.GetIdentifier("android:id/search_src_text", null, null); 
			var searchText = searchView.FindViewById<AutoCompleteTextView>(textViewID);
			searchText.SetTextColor(Color.White);
			searchText.SetHintTextColor(Color.White);
			searchText.SetHighlightColor(Color.White);
			searchText.SetLinkTextColor(Color.White);
						
			base.OnPrepareOptionsMenu(menu);
		}
			
		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Layout.ProgrammeListScreen_Menu, menu);
			// Kept in a field so the search handlers stay attached to this SearchView.
			this.search = (SearchView)menu.FindItem(Resource.Id.Search).ActionView;
			this.search.SetQueryHint("Enter your Search");
			this.search.QueryTextChange += this.QueryTextChange;
			this.search.Close += this.CloseSearch;
			base.OnCreateOptionsMenu(menu, inflater);
			
		}
		
			private void QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
		{	
			// Non-empty text filters the list and then expands every group. Empty text clears the
			// filter and collapses them all.
			if (!String.IsNullOrEmpty(e.NewText))
			{
			(this.list.ExpandableListAdapter as ListExpandableSessionAdapter).Filter.InvokeFilter(e.NewText);
			
			if (e.NewText != null)
			{
					int GroupCount = (this.list.ExpandableListAdapter as ListExpandableSessionAdapter).GroupCount;
					// The loop counts 1 to GroupCount and uses i-1, so with 3 groups it expands
					// positions 0, 1 and 2.
					for(int i = 1; i <= GroupCount; i++)
			{
				this.list.ExpandGroup(i-1);
			}
			}
			}
			else
			{
				(this.list.ExpandableListAdapter as ListExpandableSessionAdapter).Filter.InvokeFilter(e.NewText);
				
				if (e.NewText != null)
			{
					int GroupCount = (this.list.ExpandableListAdapter as ListExpandableSessionAdapter).GroupCount;
					for(int i = 1; i <= GroupCount; i++)
			{
				this.list.CollapseGroup(i-1);
			}
			}
			}
			}
			
		/// <summary>
		/// Closing the search filters on an empty string and collapses every group, which returns
		/// the list to its unfiltered, folded state.
		/// </summary>
		private void CloseSearch(object sender, EventArgs e)
		{
			(this.list.ExpandableListAdapter as ListExpandableSessionAdapter).Filter.InvokeFilter("");
			
	    				int GroupCount = (this.list.ExpandableListAdapter as ListExpandableSessionAdapter).GroupCount;
					for(int i = 1; i <= GroupCount; i++)
			{
				this.list.CollapseGroup(i-1);
			}

		}

		
		private void OnChildClick (object sender, ExpandableListView.ChildClickEventArgs e)
		{
			// Any exception, including a failed cast of the adapter or child, is caught, and the
			// tap then does nothing.
			try
			{
				//Query the adapter for the session item that was selected
				var adapter = e.Parent.ExpandableListAdapter as ListExpandableSessionAdapter;
				var selectedSessionItem = (ExpandListItemSessionChild)adapter.GetChild (e.GroupPosition, e.ChildPosition);
				this.session = selectedSessionItem.session;

				if (this.SessionSelected != null)
				{
				this.SessionSelected (this, new SessionSelected (this.session));
				}
		
			}

			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Called by SessionGestureDetectorListener. The event is raised only if someone has
		/// subscribed.
		/// </summary>
		public void OnNextDaySeleted()
		{
			if (this.NextDaySelected != null)
			{
				this.NextDaySelected(null, null);
			}
		}
		
		public void OnPreviousDaySeleted()
		{
			if (this.PreviousDaySelected != null)
			{
				this.PreviousDaySelected(null, null);
			}
		}
		private SearchView search;
		private View view;
	}
	
	/// <summary>
	/// Turns fling gestures on the fragment's views into calls to the fragment's day-change
	/// methods.
	/// </summary>
	class SessionGestureDetectorListener : GestureDetector.SimpleOnGestureListener
	{
		Activity context;
		ExpandableSessionListFragment fragment;
	
		public SessionGestureDetectorListener (Activity context, ExpandableSessionListFragment fragment)
		{
			this.context = context;
			this.fragment = fragment;
		}
		
		public override bool OnDown (MotionEvent e)
		{
			// Returning true from OnDown lets the GestureDetector keep following the gesture, so
			// OnFling can fire.
			return true;
		}
		
		public override bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			try
			{
				// A fling drifting more than 250 px vertically is treated as a scroll, not a
				// swipe. For a day change, the horizontal distance must also exceed 200 px and the
				// horizontal speed 200 px/s. Example: X moving from 500 to 200 with little
				// vertical drift gives 300 > 200, which selects the next day.
				if (Math.Abs(e1.GetY() - e2.GetY()) > 250)
				{
					return false;
				}
						
				// right to left swipe
				if(e1.GetX() - e2.GetX() > 200 && Math.Abs(velocityX) > 200) 
				{
					fragment.OnNextDaySeleted();
				}
				// A left-to-right swipe selects the previous day.
				if(e2.GetX() - e1.GetX() > 200 && Math.Abs(velocityX) > 200)
				{
						fragment.OnPreviousDaySeleted();
				}	
			}
			catch (Exception)
			{
			}
		// Returns true even when no threshold was met or an exception was caught.
		return true;		
		}
	}
	
	/// <summary>
	/// Extends Java.Lang.Object so it can implement the Java touch-listener interface. It forwards
	/// every touch to the GestureDetector and returns whether the detector handled it.
	/// </summary>
	class SessionTouchListener : Java.Lang.Object, View.IOnTouchListener
	{
		GestureDetector gestureListener;
	
		public SessionTouchListener (GestureDetector gestureListener)
		{
			this.gestureListener = gestureListener;
		}
		
		public bool OnTouch (View v, MotionEvent e)
		{
			return gestureListener.OnTouchEvent (e);
		}
	}
	
	/// <summary>
	/// Carries the tapped session to SessionSelected handlers.
	/// </summary>
	public class SessionSelected : EventArgs
	{
		public ClientSession Session {get; set;}
		
		public SessionSelected(ClientSession session)
		{
			this.Session = session;
		}
	}
}
