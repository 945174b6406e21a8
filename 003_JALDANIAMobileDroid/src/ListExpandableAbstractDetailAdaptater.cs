/*
 * Feeds an expandable list of abstracts. Each group row shows a name with an arrow, and each child
 * row renders an abstract body as HTML in a WebView. Groups and children are read by position
 * straight from the item list given to the constructor or to setNewItems. Row views are recycled:
 * a layout is inflated only when the list supplies no view to reuse, and its contents are then
 * refilled for the current position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
    public class ListExpandableAbstractDetailAdaptater : BaseExpandableListAdapter
    {
        private IList<ExpandListItemAbstractGroup> items;
        private Activity context;

        public ListExpandableAbstractDetailAdaptater(Activity context, IList<ExpandListItemAbstractGroup> items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Only swaps the list reference; the list view shows the new items after
        /// NotifyDataSetChanged is called on this adapter.
        /// </summary>
        public void setNewItems(IList<ExpandListItemAbstractGroup> items)
        {
            this.items = items;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            ExpandListItemAbstractGroup temp = items[groupPosition];
            // Throws on out-of-range positions; the list view asks only for indexes below
            // GroupCount and GetChildrenCount.
            return temp.childItems[childPosition];
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            ExpandListItemAbstractChild child = (ExpandListItemAbstractChild)GetChild(groupPosition, childPosition);

            if (convertView == null)
            {

                LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.AbstractBodyLayout, null);
            }
            // A new WebChromeClient is set and the HTML reloaded on every call, because a recycled
            // view may still hold another abstract's body.
            convertView.FindViewById<Android.Webkit.WebView>(Resource.Id.TextDetails1).SetWebChromeClient(new Android.Webkit.WebChromeClient());
            // The body is loaded as UTF-8 HTML with no base URL.
            convertView.FindViewById<Android.Webkit.WebView>(Resource.Id.TextDetails1).LoadDataWithBaseURL(null, child.abst.Body, "text/html", "utf-8", null);
            return convertView;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            ExpandListItemAbstractGroup temp = items[groupPosition];
            if (convertView == null)
            {
                LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.AbstractHeaderLayout, null);
            }

            TextView itemTextView = convertView.FindViewById<TextView>(Resource.Id.label);
            ImageView itemImageView = convertView.FindViewById<ImageView>(Resource.Id.imageList);
            // The arrow points down for an expanded group and right for a collapsed one; both
            // cases are set because the view may be recycled.
            if (isExpanded)
            {
                itemImageView.SetImageResource(Resource.Drawable.arrow50x50);
            }
            else
            {
                itemImageView.SetImageResource(Resource.Drawable.arrow50x50_right);
            }


            itemTextView.Text = temp.name;
            return convertView;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            ExpandListItemAbstractGroup temp = items[groupPosition];
            return temp.childItems.Count;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are plain positions, so child 0 of every group has id 0.
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return items[groupPosition];
        }

        public override int GroupCount
        {
            get { return items.Count; }
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

    }
}
