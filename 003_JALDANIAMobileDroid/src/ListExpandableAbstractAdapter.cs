/*
 * Adapts grouped abstract items to an Android expandable list. Group rows show the group name with
 * an expand indicator, and child rows show an abstract's title and authors, both parsed as HTML.
 * Group and child positions index straight into the items list, which setNewItems can replace. A
 * lazily created filter shares the initial list and supplies the current search text, which
 * GetChildView highlights in titles.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace JALDANIA.Mobile.Droid
{
	/// <summary>
	/// Wraps one abstract as a child row; it derives from Java.Lang.Object so GetChild can hand it
	/// to Android.
	/// </summary>
	public class ExpandListItemAbstractChild : Java.Lang.Object{
		public JALDANIA.Mobile.Core.ClientAbstract abst {
			get;
			set;
		}
		/// <summary>
		/// Read-only in effect: the getter returns the abstract's title and the setter discards the
		/// value.
		/// </summary>
		public string name { 
			get{return abst.Title;}
			set{}
		}
		public string tag { get; set; }

		public ExpandListItemAbstractChild (JALDANIA.Mobile.Core.ClientAbstract abstrct)
		{
			this.abst = abstrct;
		}
	}

	public class ExpandListItemAbstractGroup :Java.Lang.Object{
		public string name { get; set; }
		public IList<ExpandListItemAbstractChild> childItems { get; set; }

		public ExpandListItemAbstractGroup (string name, IList<ExpandListItemAbstractChild> childItems)
		{
			this.name = name;
			this.childItems = childItems;
		}
	}

	public class  ListExpandableAbstractAdapter : BaseExpandableListAdapter {
		private IList <ExpandListItemAbstractGroup> items;
		private Android.App.Activity context;
		private Android.Widget.Filter _filter;
		/// <summary>
		/// Opening and closing font tags wrapped around each search match in a title.
		/// </summary>
		private static string searchString1 = "<font color='#ff6f40'>";
		private static string searchString2 = "</font>";
		/// <summary>
		/// Created on first read with this adapter; if the setter stores some other filter type,
		/// the cast in GetChildView yields null.
		/// </summary>
		public Android.Widget.Filter Filter { 
			get { 
				if (_filter == null)
					_filter = new ExpandableAbstractListFilter (this);
				return _filter;
			} 
			set {
				_filter = value;
			}
		}

		public ListExpandableAbstractAdapter (Activity context, IList<ExpandListItemAbstractGroup> items)
		{
			this.context = context;
			this.items = items;
			(Filter as ExpandableAbstractListFilter)._result = items;
		}

		/// <summary>
		/// Only swaps the list that positions index into; it raises no data-change notification
		/// itself, and the filter's _result still refers to the list given to the constructor.
		/// </summary>
		public void setNewItems(IList<ExpandListItemAbstractGroup> items){
			this.items = items;
		}

		#region implemented abstract members of BaseExpandableListAdapter

		public override Java.Lang.Object GetChild (int groupPosition, int childPosition)
		{
			ExpandListItemAbstractGroup group = items [groupPosition];
			return group.childItems [childPosition];
		}

		public override Android.Views.View GetChildView(int groupPosition, int childPosition, bool isLastChild, Android.Views.View convertView, Android.Views.ViewGroup parent) {
			ExpandListItemAbstractChild item = (ExpandListItemAbstractChild) GetChild (groupPosition, childPosition);
			AbstractViewHolder holder;
			if (convertView == null) { // no convertView, so need to inflate an item
				var inflater = (Android.Views.LayoutInflater) this.context.GetSystemService(Context.LayoutInflaterService);
				convertView = inflater.Inflate(Resource.Layout.list_item_with_subtitle, null);
				holder = new AbstractViewHolder ();
				holder.txDown = convertView.FindViewById<TextView> (Resource.Id.txtUser);
				holder.txUp = convertView.FindViewById<TextView> (Resource.Id.txtTitle);
				// The holder is stored in the row's Tag so a recycled row skips the FindViewById
				// lookups.
				convertView.Tag = holder;
			} else {
				holder = convertView.Tag as AbstractViewHolder;
			}
			string search = (Filter as ExpandableAbstractListFilter).search;
			if (!string.IsNullOrEmpty(search)) {
				string new_search = searchString1 + search + searchString2;
				// Matching ignores case: the title is lowercased and the lowercased search
				// replaced with the tagged search. For title 'Heart Study' and search 'Heart' the
				// result is '<font color='#ff6f40'>Heart</font> study', so the rest of the title
				// shows lowercased.
				string title = item.abst.Title.ToLower();
				string new_title = title.Replace(search.ToLower(), new_search);
				holder.txUp.TextFormatted = Android.Text.Html.FromHtml (new_title);
			}else{
				holder.txUp.TextFormatted = Android.Text.Html.FromHtml (item.abst.Title);
			}
			// Authors are parsed as HTML whether or not a search is active.
			holder.txDown.TextFormatted = Android.Text.Html.FromHtml (item.abst.Authors);
			return convertView;
		}


		private class AbstractViewHolder : Java.Lang.Object {
			public TextView txDown { get; set; }
			public TextView txUp { get; set; }
		}

		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			ExpandListItemAbstractGroup group = items [groupPosition];
			if (convertView == null){
				var inflater = (Android.Views.LayoutInflater) this.context.GetSystemService(Context.LayoutInflaterService);
				convertView = inflater.Inflate(Resource.Layout.expandable_list_agenda_item, null); // no convertView, so need to inflate an item
			}

			TextView tv = convertView.FindViewById<TextView>(Resource.Id.label);
			ImageView iv = convertView.FindViewById<ImageView> (Resource.Id.indicatorExpand);
			// The indicator image is set on every call because a recycled group view may carry the
			// other state.
			if (isExpanded) {
				iv.SetImageResource(Resource.Drawable.expanded);
			} else {
				iv.SetImageResource(Resource.Drawable.expand);
			}
			tv.Text = group.name;
			return convertView;
		}

		public override int GetChildrenCount (int groupPosition)
		{
			ExpandListItemAbstractGroup group = items [groupPosition];
			return group.childItems.Count;
		}

		/// <summary>
		/// Ids are just positions, matching HasStableIds returning false, so they do not identify
		/// an item across list changes.
		/// </summary>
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
			get { return false; }
		}

		#endregion
	}
}
