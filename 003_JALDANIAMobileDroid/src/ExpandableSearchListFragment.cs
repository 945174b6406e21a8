/*
 * Runs a text search over sessions, abstracts and people from the shared data context and shows
 * the hits in an expandable list, with one counted group per kind. The host calls refreshAdapter
 * with the text. Each call builds new groups, sets a new ListExpandableSearchAdapter and expands
 * every group. A child tap finds its group through the list's current adapter and raises
 * SearchSelected with the group's child type and the wrapper object. The host then unwraps that
 * object to a session, abstract or person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Fragment showing the global search results grouped as sessions, abstracts and people; a
	/// child tap raises SearchSelected with the tapped item and its type.
	/// </summary>
	public class ExpandableSearchListFragment : Fragment
	{
		/// <summary>
		/// Assigned in OnCreateView. refreshAdapter uses it, so it can only be called after the
		/// view exists.
		/// </summary>
		private ExpandableListView list;

		/// <summary>
		/// Raised with this fragment as sender and a SearchEventsArgs as the event data.
		/// </summary>
		public event EventHandler SearchSelected;

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.ExpandableListViewLayout, container, false);
			list = view.FindViewById<ExpandableListView> (Resource.Id.expandableListView);
			// Starts with an empty adapter, so the list shows nothing until the first search.
			list.SetAdapter (new ListExpandableSearchAdapter (this.Activity, new List<ExpandListItemGenericGroup> ()));
			list.ChildClick += new EventHandler<ExpandableListView.ChildClickEventArgs> (OnChildClick);
			return view;
		}

		/// <summary>
		/// Runs the search and shows one expanded group per kind that has hits; an empty text
		/// changes nothing.
		/// </summary>
		public void refreshAdapter (string search)
		{
			if (string.IsNullOrEmpty (search))
				return;
			ClientDataContext ctx = ClientDataContext.Instance;
			IList<ExpandListItemGenericGroup> groups = new List<ExpandListItemGenericGroup> ();
			// Only the session hits get this treatment: null entries are dropped and repeats are
			// removed using ClientSession's equality. Abstract and people hits are shown as
			// returned.
			AddGroup (groups, "Sessions", ListGroupChildType.Session, ctx.searchIntoSession (search).Where (s => s != null).Distinct ().Select (s => (Java.Lang.Object)new ExpandListItemSessionChild (s)));
			AddGroup (groups, "Abstracts", ListGroupChildType.Abstract, ctx.searchIntoAbstract (search).Select (a => (Java.Lang.Object)new ExpandListItemAbstractChild (a)));
			AddGroup (groups, "People", ListGroupChildType.People, ctx.searchIntoPeople (search).Select (p => (Java.Lang.Object)new ExpandListItemPeopleChild (p)));
			// Every search replaces the adapter, so earlier results never mix with new ones.
			list.SetAdapter (new ListExpandableSearchAdapter (this.Activity, groups));
			for (int i = 0; i < groups.Count; i++)
				list.ExpandGroup (i);
		}

		private void AddGroup (IList<ExpandListItemGenericGroup> groups, string name, ListGroupChildType type, IEnumerable<Java.Lang.Object> children)
		{
			// ToList runs the search once, so the count in the name matches the stored children.
			// For example, 3 abstracts give "Abstracts (3)", while 0 hits leave the group out
			// entirely. Group positions therefore follow only the kinds that have hits.
			IList<Java.Lang.Object> items = children.ToList ();
			if (items.Count > 0)
				groups.Add (new ExpandListItemGenericGroup (name + " (" + items.Count + ")", items, type));
		}

		private void OnChildClick (object sender, ExpandableListView.ChildClickEventArgs e)
		{
			// The group is read from the list's current adapter, so the positions match the groups
			// of the latest search.
			var group = (ExpandListItemGenericGroup)(e.Parent.ExpandableListAdapter as ListExpandableSearchAdapter).GetGroup (e.GroupPosition);
			// With no subscribers a tap does nothing.
			if (this.SearchSelected != null)
				this.SearchSelected (this, new SearchEventsArgs (group.type, group.childItems [e.ChildPosition]));
		}
	}

	public class SearchEventsArgs : EventArgs
	{
		public ListGroupChildType Type { get; set; }
		/// <summary>
		/// The tapped child: an ExpandListItemSessionChild, ExpandListItemAbstractChild or ExpandListItemPeopleChild.
		/// </summary>
		public Java.Lang.Object Object { get; set; }

		public SearchEventsArgs (ListGroupChildType type, Java.Lang.Object item)
		{
			this.Type = type;
			this.Object = item;
		}
	}

	/// <summary>
	/// Wraps a person in a Java.Lang.Object so it can sit in a group's child list next to the
	/// session and abstract wrappers.
	/// </summary>
	public class ExpandListItemPeopleChild : Java.Lang.Object
	{
		public ClientPeople people { get; set; }

		public ExpandListItemPeopleChild (ClientPeople people)
		{
			this.people = people;
		}
	}

	/// <summary>
	/// Search result groups; every child shows a title line and a detail line.
	/// </summary>
	public class ListExpandableSearchAdapter : BaseExpandableListAdapter
	{
		private IList<ExpandListItemGenericGroup> items;
		private Activity context;

		public ListExpandableSearchAdapter (Activity context, IList<ExpandListItemGenericGroup> items)
		{
			this.context = context;
			this.items = items;
		}

		public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
		{
			return items [groupPosition].childItems [childPosition];
		}

		public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			if (convertView == null)
				convertView = context.LayoutInflater.Inflate (Resource.Layout.list_item_with_subtitle, null);
			string title, detail;
			Java.Lang.Object child = GetChild (groupPosition, childPosition);
			// Checks sessions first, then abstracts. Any other child is treated as a person.
			if (child is ExpandListItemSessionChild) {
				ClientSession s = (child as ExpandListItemSessionChild).session;
				title = s.Title;
				// Detail line: start time as day/month/year with 24-hour time, then the session
				// number.
				detail = string.Format ("{0:dd/MM/yyyy HH:mm}  {1}", s.StartTime, s.Number);
			} else if (child is ExpandListItemAbstractChild) {
				ClientAbstract a = (child as ExpandListItemAbstractChild).abst;
				title = a.Title;
				detail = a.Authors;
			} else {
				ClientPeople p = (child as ExpandListItemPeopleChild).people;
				title = p.FirstName + " " + p.LastName;
				detail = p.Institution;
			}
			// Null title or detail shows as empty text.
			convertView.FindViewById<TextView> (Resource.Id.txtTitle).TextFormatted = Android.Text.Html.FromHtml (title ?? "");
			convertView.FindViewById<TextView> (Resource.Id.txtUser).TextFormatted = Android.Text.Html.FromHtml (detail ?? "");
			return convertView;
		}

		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			if (convertView == null)
				convertView = context.LayoutInflater.Inflate (Resource.Layout.expandable_list_agenda_item, null);
			// The arrow icon follows the group's expanded state.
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
	}
}
