/*
 * Shows abstracts in an expandable list whose groups AbstractBreakdownManager builds, and tells
 * the host activity which abstract was tapped. OnCreateView builds the first adapter, and
 * refreshAdapter can regroup later by setting a fresh adapter on the list. The action-bar search
 * box drives the current adapter's Filter: non-empty text filters and then expands every group
 * once the filtered result is published. Empty text, or closing the search box, resets the filter
 * and collapses the groups.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;
using Android.Graphics;


namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Fragment listing abstracts in expandable groups, by the context's criteria at first; a child tap stores the
    /// chosen abstract in abst and raises AbstractSelected.
    /// </summary>
    public class ExpandableAbstractListFragment : Fragment
    {

        #region Attributes
        /// <summary>
        /// Set just before AbstractSelected is raised; holds the last tapped abstract, or null
        /// before any tap.
        /// </summary>
        public ClientAbstract abst { get;set;}
        /// <summary>
        /// Reassigned by refreshAdapter, so the search handlers afterwards act on the adapter set
        /// there.
        /// </summary>
        private ExpandableListView list;

        private EventHandler abstractSelected;
        private SearchView search;
        private View headerView;
        #endregion

        #region Events
        /// <summary>
        /// Handlers are kept in abstractSelected, so a subscriber only hears taps made after it
        /// subscribes.
        /// </summary>
        public event EventHandler AbstractSelected
        {
            add { abstractSelected += value; }
            remove { abstractSelected -= value; }
        }
        #endregion

        #region View Life Cycle
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ExpandableAbstractList, container, false);
            list = view.FindViewById<ExpandableListView>(Resource.Id.abstDetailExpandableList);

            // Enables the options-menu callbacks that build and style the search box.
            SetHasOptionsMenu(true);
            AbstractBreakdownManager manager = new AbstractBreakdownManager();
            // The list starts grouped by the context's criteria; refreshAdapter swaps in another grouping later.
            ListExpandableAbstractAdapter listAdapterAbst = new ListExpandableAbstractAdapter(base.Activity, manager.getGroupedAbstract(ClientDataContext.Instance.AbstractCriteria));


            // Inflated as a header row and added to the list before the adapter is set.
            headerView = inflater.Inflate(Resource.Layout.ListAdapterHeader, container, false);

            list.AddHeaderView(headerView);
            list.SetAdapter(listAdapterAbst);

            list.TextFilterEnabled = true;
            // Child taps go to OnChildClick, which resolves the tapped child through the adapter.
            list.ChildClick += new EventHandler<ExpandableListView.ChildClickEventArgs>(OnChildClick);

            return view;
        }
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            IMenuItem searchMenuItem = menu.FindItem(Resource.Id.search);
            SearchView searchView = (SearchView)searchMenuItem.ActionView;

            // The SearchView's magnifier and text field are platform views, so their ids are
            // looked up by name through GetIdentifier before being restyled.
            int SearchButtonId = this.Resources.GetIdentifier("android:id/search_button", null, null);
            ImageView v = searchView.FindViewById<ImageView>(SearchButtonId);
            v.SetImageResource(Resource.Drawable.action_search);

            int id = Resources.GetIdentifier("android:id/search_src_text", null, null);
            AutoCompleteTextView textView = searchView.FindViewById<AutoCompleteTextView>(id);
            textView.SetTextColor(Color.White);
            textView.SetHintTextColor(Color.White);
            textView.SetHighlightColor(Color.White);
            textView.SetLinkTextColor(Color.White);

            base.OnPrepareOptionsMenu(menu);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The search_menu resource must contain an item with id search, which both this method
            // and OnPrepareOptionsMenu look up.
            inflater.Inflate(Resource.Menu.search_menu, menu);


            search = (SearchView)menu.FindItem(Resource.Id.search).ActionView;
            search.SetQueryHint("Enter your Search");

            search.QueryTextChange += QueryTextChange;
            // Closing the search box resets the list through CloseSearch.
            search.Close += CloseSearch;

            base.OnCreateOptionsMenu(menu, inflater);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The action-bar Home (up) button finishes the host activity; the item is still passed
            // to the base handler.
            if (id == Android.Resource.Id.Home)
            {
                this.Activity.Finish();
            }

            return base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// InvokeFilter with an empty string asks for the unfiltered list; the loop then collapses
        /// groups 0 to count-1, e.g. count 3 collapses groups 0, 1 and 2.
        /// </summary>
        private void CloseSearch(object sender, EventArgs e)
        {
            (list.ExpandableListAdapter as ListExpandableAbstractAdapter).Filter.InvokeFilter("");

            int count = (list.ExpandableListAdapter as ListExpandableAbstractAdapter).GroupCount;
            for (int position = 1; position <= count; position++)
            {
                list.CollapseGroup(position - 1);
            }
        }
        #endregion

        /// <summary>
        /// Looks the list up on the host activity again and gives it a new adapter grouped by
        /// criteria, which leaves behind any filtering done on the previous adapter.
        /// </summary>
        public void refreshAdapter(AbstractBreakdownCriteria criteria)
        {
            list = this.Activity.FindViewById<ExpandableListView>(Resource.Id.abstDetailExpandableList);
            AbstractBreakdownManager manager = new AbstractBreakdownManager();
            ListExpandableAbstractAdapter listAdapterAbst = new ListExpandableAbstractAdapter(base.Activity, manager.getGroupedAbstract(criteria)); 
            list.SetAdapter(listAdapterAbst);
        }

        /// <summary>
        /// Any exception raised while filtering, expanding or collapsing ends the handler without
        /// further action.
        /// </summary>
        private void QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.NewText))
                {
                    // The groups are opened once the filter has published, so the count is the filtered one.
                    (list.ExpandableListAdapter as ListExpandableAbstractAdapter).Filter.InvokeFilter(e.NewText, new FilterDone(() =>
                    {
                        if (e.NewText != null)
                        {
                            int count = (list.ExpandableListAdapter as ListExpandableAbstractAdapter).GroupCount;
                            for (int position = 1; position <= count; position++)
                            {
                                // Index position-1 runs from 0 to count-1, e.g. count 4 expands
                                // groups 0 to 3.
                                list.ExpandGroup(position - 1);
                            }
                        }
                    }));
                }
                else
                {
                    (list.ExpandableListAdapter as ListExpandableAbstractAdapter).Filter.InvokeFilter(e.NewText);
                    // Empty or null text resets the filter; when the text is not null, the groups
                    // are collapsed right away without waiting for the filter to publish.
                    if (e.NewText != null)
                    {
                        int count = (list.ExpandableListAdapter as ListExpandableAbstractAdapter).GroupCount;
                        for (int position = 1; position <= count; position++)
                        {
                            list.CollapseGroup(position - 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// The adapter is taken from the clicked list (e.Parent), not the field. If the child is
        /// not an ExpandListItemAbstractChild, the cast throws and the handler returns without
        /// raising the event.
        /// </summary>
        private void OnChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            try
            {
                ListExpandableAbstractAdapter adapter = e.Parent.ExpandableListAdapter as ListExpandableAbstractAdapter;
                ExpandListItemAbstractChild child = (ExpandListItemAbstractChild)adapter.GetChild(e.GroupPosition, e.ChildPosition);
                // abst must be set before the event is raised, because subscribers read the chosen
                // abstract from this property.
                abst = child.abst;


                if (this.abstractSelected != null)
                {
                    this.abstractSelected(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Runs an action when the filter has published its result.
        /// </summary>
        private class FilterDone : Java.Lang.Object, Filter.IFilterListener
        {
            /// <summary>
            /// Deriving from Java.Lang.Object is what lets this class implement the Java
            /// IFilterListener interface.
            /// </summary>
            private Action done;
            public FilterDone(Action done) { this.done = done; }
            /// <summary>
            /// The published count is ignored; the action reads GroupCount from the adapter itself.
            /// </summary>
            public void OnFilterComplete(int count) { done(); }
        }
    }
}
