/*
 * Shows exhibitors in a searchable list and opens an exhibitor's profile when one is tapped. The
 * fragment fills ListExhibitorAdapter with the name-ordered exhibitors from ClientDataContext.
 * Each change in the action-bar search box calls the adapter's filterExhibitor, which rebuilds
 * items from that same source and stores the lowercased term on the adapter's ExhibitorListFilter.
 * GetView reads that term back from the filter to highlight matches, so adapter and filter share
 * both the row list and the search term. ExhibitorListFilter is a second, Android Filter based
 * route that also replaces the adapter's items when its results are published.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using Android.Graphics;
using Google.Analytics.Tracking;
using JALDANIA.Mobile.Data.Domain;
using JALDANIA.Mobile.Core.Context;
            
namespace JALDANIA.Mobile.Droid
{
    public class ExhibitorListFragment : Fragment
    {
        #region Attributes
        private ListView listExhibitor;
        private SearchView search;
        /// <summary>
        /// The click handler indexes this adapter's current items, so a tap after filtering
        /// resolves against the filtered list.
        /// </summary>
        private ListExhibitorAdapter adapter;
        #endregion

        #region View Life Cycle
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ExhibitorList, container, false);

            listExhibitor = view.FindViewById<ListView>(Resource.Id.listExhibitor);

            // Without this, Android does not call this fragment's OnCreateOptionsMenu and
            // OnPrepareOptionsMenu, and the search box is never built or styled.
            SetHasOptionsMenu(true);

            listExhibitor.Clickable = true ;
            // The adapter starts with every exhibitor ordered by name; filtering later replaces
            // its items list.
            adapter = new ListExhibitorAdapter(base.Activity, ClientDataContext.Instance.getClientExhibitorOrderByName());
            listExhibitor.Adapter = adapter;
            listExhibitor.TextFilterEnabled = true;
            listExhibitor.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // e.Position indexes items as they stand now, e.g. after typing "lab" position 0
                // is the first exhibitor whose name contains "lab", not the first exhibitor
                // overall.
                ClientExhibitor exhibitor = adapter.items[e.Position];

                Intent myIntent = new Intent(base.Activity, typeof(ExhibitorProfileActivity));
                // The profile activity receives only the id, under the "ExhibitorId" key.
                myIntent.PutExtra("ExhibitorId", exhibitor.ExhibitorId);
                StartActivity(myIntent);
            };
           

            return view;
        }

        /// <summary>
        /// Runs after OnCreateOptionsMenu has inflated the menu, so the search item and its
        /// SearchView exist here; this method only restyles that view.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            IMenuItem searchMenuItem = menu.FindItem(Resource.Id.search);
            SearchView searchView = (SearchView)searchMenuItem.ActionView;

            // The SearchView's magnifier and text field are platform views with no app resource
            // id, so their ids are looked up by name through GetIdentifier.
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
            inflater.Inflate(Resource.Menu.search_menu_nofacetlist, menu);

            // The SearchView is kept in a field, and its text changes drive the list filtering.
            search = (SearchView)menu.FindItem(Resource.Id.search).ActionView;
            search.SetQueryHint("Enter your Search");
            search.QueryTextChange += QueryTextChange;

            base.OnCreateOptionsMenu(menu, inflater);
        }
        #endregion

        /// <summary>
        /// Each keystroke filters synchronously on the UI thread through filterExhibitor rather
        /// than through the adapter's Android Filter.
        /// </summary>
        private void QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            (listExhibitor.Adapter as ListExhibitorAdapter).filterExhibitor(e.NewText);
        }
    }
    /// <summary>
    /// ArrayAdapter whose shown rows come from the public items list rather than the base class's
    /// list: Count and GetView both read items.
    /// </summary>
    public class ListExhibitorAdapter : ArrayAdapter<ClientExhibitor>
    {

        #region Attributes
        Activity context;
        /// <summary>
        /// Replaced as a whole by filterExhibitor and by ExhibitorListFilter.PublishResults; Count
        /// reads it directly, so it must not be null.
        /// </summary>
        public IList<ClientExhibitor> items { get; set; }
        ExhibitorListFilter _filter;
        #endregion
        
        #region ArrayAdapter implementation
        /// <summary>
        /// Created on first access; the filter's constructor copies items at that moment. GetView
        /// and filterExhibitor reach the shared search term through this property.
        /// </summary>
        public override Filter Filter
        {
            get
            {
                if (_filter == null)
                {
                    _filter = new ExhibitorListFilter(this);
                }
                return _filter;
            }
        } 
        #endregion

        /// <summary>
        /// The base class gets the same list, but Count and GetView use items.
        /// </summary>
        public ListExhibitorAdapter(Activity context, IList<ClientExhibitor> exhibitors) : base(context, Resource.Id.txtExhibitorName, exhibitors)
        {
            this.context = context;
            items = exhibitors;
        }

        /// <summary>
        /// Counting items keeps the ListView in step with whatever list filtering last assigned.
        /// </summary>
        public override int Count { get { return items.Count; } }
        
        
        /// <summary>
        /// The id is the row position, so a given exhibitor's id changes when the list is filtered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            // A recycled row is reused; a new row is inflated only when none is offered.
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.ListAdapterExhibitor, null);
            convertView.FindViewById<TextView>(Resource.Id.txtBoothNumber).Text = item.BoothNumber;

            // The highlight term is read from the Filter object's search property, which
            // PerformFiltering and filterExhibitor set.
            string search = (Filter as ExhibitorListFilter).search;
            // With a term set, the name is lowercased, every occurrence of the term is wrapped in
            // a colored font tag, and the result is rendered as HTML; e.g. "Acme Labs" with term
            // "lab" becomes "acme <font color='#ff6f40'>lab</font>s", so highlighted names show in
            // lowercase.
            if (!string.IsNullOrEmpty(search))
            {
                string bSearch = "<font color='#ff6f40'>" + search + "</font>";
                string low = item.Name.ToLower();
                string replace = low.Replace(search.ToLower(), bSearch) ;
                convertView.FindViewById<TextView>(Resource.Id.txtExhibitorName).TextFormatted = Android.Text.Html.FromHtml(replace);
            }
            else
            {
                // With no term, the name is shown as stored, in its original case.
                convertView.FindViewById<TextView>(Resource.Id.txtExhibitorName).Text = item.Name;
            }

            return convertView;
        }

        #region Custom methods
        /// <summary>
        /// Rebuilds items from the full name-ordered list on every call, so both narrowing and
        /// widening the query work; a null or empty filter keeps every exhibitor. Matching is a
        /// case-insensitive substring test, e.g. "ab" matches "Acme Labs".
        /// </summary>
        public void filterExhibitor(string filter)
        {
            string low = null;

            if (filter != null)
            {
                low = filter.ToLower();
            }

            IList<ClientExhibitor> result = new List<ClientExhibitor>();
            foreach (ClientExhibitor row in ClientDataContext.Instance.getClientExhibitorOrderByName())
            {
                if (low == null || low.Length == 0 || row.Name.ToLower().Contains(low))
                {
                    result.Add(row);
                }
            }
            items = result;
            (Filter as ExhibitorListFilter).search = low;
            // Makes the ListView read Count again and redraw its rows from the new items.
            NotifyDataSetChanged();
        } 
        #endregion
    }
    /// <summary>
    /// Android Filter for the adapter: PerformFiltering collects the matching exhibitors into
    /// _result, and PublishResults hands them to the adapter.
    /// </summary>
    public class ExhibitorListFilter : Filter
    {
        #region Attributes
        private ListExhibitorAdapter _adapter;
        /// <summary>
        /// Starts as a copy of the adapter's items and is replaced on each PerformFiltering run.
        /// </summary>
        public IList<ClientExhibitor> _result;
        private IList<ClientExhibitor> _filteredResult;
        /// <summary>
        /// Lowercased term shared with the adapter's GetView for highlighting; an empty or null
        /// value turns highlighting off.
        /// </summary>
        public string search { get; set; }
        #endregion

        public ExhibitorListFilter(ListExhibitorAdapter adapter)
        {
            _result = new List<ClientExhibitor>(adapter.items);
            _adapter = adapter;
        }
        #region Overrides
        /// <summary>
        /// Android runs this off the UI thread; the matches are passed on through _result rather
        /// than through the returned FilterResults.
        /// </summary>
        protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
        {
            var filterResults = new FilterResults();
            filterResults.Count = 0;

            // A null constraint leaves the previous term in search, but the loop below then keeps
            // every row.
            if (constraint != null)
            {
                search = constraint.ToString().ToLower();
            }

            _filteredResult = new List<ClientExhibitor>();
            foreach (ClientExhibitor row in ClientDataContext.Instance.Exhibitors)
            {
                // A null or empty constraint keeps every exhibitor; otherwise a row matches when
                // its lowercased name contains the lowercased term.
                if (constraint == null || constraint.Length() == 0 || row.Name.ToLower().Contains(search))
                {
                    _filteredResult.Add(row);
                }
                
            }

            _result = _filteredResult;
            
            return filterResults;
        }

        /// <summary>
        /// Runs on the UI thread after PerformFiltering, swapping the adapter's items for the
        /// latest _result before the redraw.
        /// </summary>
        protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
        {
            _adapter.items = _result;
                _adapter.NotifyDataSetChanged();
        } 
        #endregion
    }
}
