/*
 * Shows sessions in an expandable list of named groups and filters them by text. A group holds its
 * name, its wrapped sessions and, when grouped by type, the session type. The adapter keeps the
 * groups currently on show. Its lazily created filter keeps the full list in _result and builds a
 * filtered copy on each run. The filtered copy comes back through setNewItems, and the filter
 * remembers the text so GetChildView can highlight it in titles. Each row's detail line looks up
 * the session's room in the shared data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Child row wrapping one session; a Java.Lang.Object so the adapter can return it from GetChild.
	/// </summary>
	public class ExpandListItemSessionChild : Java.Lang.Object {
		public ClientSession session { get; set; }

		public ExpandListItemSessionChild (ClientSession session)
		{
			this.session = session;
		}
	}

	/// <summary>
	/// A Java.Lang.Object so GetGroup can return it. The filter copies its name and type into each
	/// filtered group.
	/// </summary>
	public class ExpandListItemSessionGroup : Java.Lang.Object {
		public string name { get; set; }
		public IList<ExpandListItemSessionChild> childItems { get; set; }
		/// <summary>
		/// Set only when grouping by session type; its Order sorts the groups.
		/// </summary>
		public ClientSessionType type { get; set; }

		public ExpandListItemSessionGroup (string name, IList<ExpandListItemSessionChild> childItems)
		{
			this.name = name;
			this.childItems = childItems;
		}

		public ExpandListItemSessionGroup (string name, IList<ExpandListItemSessionChild> childItems, ClientSessionType type) : this (name, childItems)
		{
			this.type = type;
		}

		/// <summary>
		/// Wraps each session; missing sessions (null entries of a roadmap) are left out.
		/// </summary>
		public ExpandListItemSessionGroup (string name, IList<ClientSession> sessions)
			: this (name, sessions.Where (s => s != null).Select (s => new ExpandListItemSessionChild (s)).ToList ())
		{
		}
	}

	public class ListExpandableSessionAdapter : BaseExpandableListAdapter {
		private IList<ExpandListItemSessionGroup> items;
		private Activity context;
		private Android.Widget.Filter _filter;
		/// <summary>
		/// Wrapped around each matched part of a title. The markup is rendered by Html.FromHtml.
		/// </summary>
		private static string searchString1 = "<font color='#ff6f40'>";
		private static string searchString2 = "</font>";

		/// <summary>
		/// Created on first read. The constructor and GetChildView cast it to
		/// ExpandableSessionListFilter, so anything assigned here must be one.
		/// </summary>
		public Android.Widget.Filter Filter {
			get {
				if (_filter == null)
					_filter = new ExpandableSessionListFilter (this);
				return _filter;
			}
			set { _filter = value; }
		}

		/// <summary>
		/// A null list (no grouping for the criteria) gives an empty adapter.
		/// </summary>
		public ListExpandableSessionAdapter (Activity context, IList<ExpandListItemSessionGroup> items)
		{
			this.context = context;
			this.items = items ?? new List<ExpandListItemSessionGroup> ();
			(Filter as ExpandableSessionListFilter)._result = this.items;
		}

		/// <summary>
		/// Only swaps the groups on show. The caller has to notify the list afterwards, as
		/// PublishResults does.
		/// </summary>
		public void setNewItems (IList<ExpandListItemSessionGroup> items)
		{
			this.items = items;
		}

		#region implemented abstract members of BaseExpandableListAdapter

		public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
		{
			return items [groupPosition].childItems [childPosition];
		}

		public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			ClientSession session = ((ExpandListItemSessionChild)GetChild (groupPosition, childPosition)).session;
			if (convertView == null)
				convertView = context.LayoutInflater.Inflate (Resource.Layout.list_item_with_subtitle, null);
			// The searched text is highlighted in the title, as the abstract list does, keeping the title's case.
			string search = (Filter as ExpandableSessionListFilter).search;
			string title = session.Title ?? "";
			if (!string.IsNullOrEmpty (search))
				title = Regex.Replace (title, Regex.Escape (search), m => searchString1 + m.Value + searchString2, RegexOptions.IgnoreCase);
			convertView.FindViewById<TextView> (Resource.Id.txtTitle).TextFormatted = Android.Text.Html.FromHtml (title);
			// e.g. "09:00 - 10:30  S12  Room A"
			convertView.FindViewById<TextView> (Resource.Id.txtUser).Text = string.Format ("{0:HH:mm} - {1:HH:mm}  {2}  {3}", session.StartTime, session.EndTime,
				session.Number, ClientDataContext.Instance.getRoomById (session.RoomId).Name);
			return convertView;
		}

		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			if (convertView == null)
				convertView = context.LayoutInflater.Inflate (Resource.Layout.expandable_list_agenda_item, null);
			convertView.FindViewById<ImageView> (Resource.Id.indicatorExpand).SetImageResource (isExpanded ? Resource.Drawable.expanded : Resource.Drawable.expand);
			convertView.FindViewById<TextView> (Resource.Id.label).Text = items [groupPosition].name;
			return convertView;
		}

		public override int GetChildrenCount (int groupPosition)
		{
			return items [groupPosition].childItems.Count;
		}

		public override long GetChildId (int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override Java.Lang.Object GetGroup (int groupPosition)
		{
			return items [groupPosition];
		}

		public override int GroupCount {
			get { return items.Count; }
		}

		public override long GetGroupId (int groupPosition)
		{
			return groupPosition;
		}

		public override bool IsChildSelectable (int groupPosition, int childPosition)
		{
			return true;
		}

		public override bool HasStableIds {
			get { return true; }
		}

		#endregion
	}

	/// <summary>
	/// Keeps the sessions whose title or number contains the text; groups left empty are dropped.
	/// </summary>
	public class ExpandableSessionListFilter : Filter
	{
		private ListExpandableSessionAdapter _adapter;
		private IList<ExpandListItemSessionGroup> _filteredResult;
		public IList<ExpandListItemSessionGroup> _result { get; set; }
		/// <summary>
		/// Lowercased text of the last filter run. It is empty when the constraint was null, and
		/// GetChildView reads it for highlighting.
		/// </summary>
		public string search { get; set; }

		public ExpandableSessionListFilter (ListExpandableSessionAdapter adapter) : base ()
		{
			// Empty until the adapter's constructor hands over its groups.
			_result = new List<ExpandListItemSessionGroup> ();
			_adapter = adapter;
		}

		protected override FilterResults PerformFiltering (Java.Lang.ICharSequence constraint)
		{
			FilterResults results = new FilterResults ();
			results.Count = 0;
			// Lowercasing both sides makes Contains ignore case.
			search = constraint == null ? string.Empty : constraint.ToString ().ToLower ();
			IList<ExpandListItemSessionGroup> res = new List<ExpandListItemSessionGroup> ();
			foreach (var group in _result) {
				// An empty search keeps every child. Otherwise a child stays when its title or
				// number contains the text, with a null field counted as "". For example, "s1"
				// keeps number "S12".
				var child = group.childItems.Where (c => search.Length == 0 || (c.session.Title ?? "").ToLower ().Contains (search)
					|| (c.session.Number ?? "").ToLower ().Contains (search)).ToList ();
				// Groups left with no children are dropped. results.Count counts the groups kept,
				// not the sessions.
				if (child.Count > 0) {
					results.Count++;
					// The type is carried over, so the group keeps its session type after
					// filtering.
					res.Add (new ExpandListItemSessionGroup (group.name, child, group.type));
				}
			}
			// The groups are passed to PublishResults through this field; FilterResults only
			// carries the count.
			_filteredResult = res;
			return results;
		}

		protected override void PublishResults (Java.Lang.ICharSequence constraint, FilterResults results)
		{
			_adapter.setNewItems (_filteredResult);
			// Invalidating makes the list redraw from the newly set groups.
			_adapter.NotifyDataSetInvalidated ();
		}
	}
}
