/*
 * Narrows a two-level list of groups and children to the children whose name contains the typed
 * text, ignoring case, and hands the narrowed groups to the adapter. The caller fills _result with
 * the full groups. PerformFiltering reads _result and leaves the new groups in a private field.
 * PublishResults then passes that field to the adapter's setNewItems and invalidates the list.
 * Android's Filter runs the first method on a worker thread and the second on the UI thread, so
 * the field is the hand-off between them.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Java.Lang;

namespace JALDANIA.Mobile.Droid
{
    
    /// <summary>
    /// Filters the groups of a custom expandable adapter by the names of their children
    /// </summary>
    public class ExpandableAbstractListFilter : Filter
    {
        #region Properties

        private ListExpandableAbstractAdapter _adapter;
        private IList<ExpandListItemAbstractGroup> _filteredResult;
        /// <summary>
        /// Unfiltered source groups; it starts empty, so filtering yields nothing until the caller
        /// fills it, and filtering never modifies it.
        /// </summary>
        public IList<ExpandListItemAbstractGroup> _result { get; set; }
        public string search { get; set; }

        #endregion

        #region Constructor
        
        public ExpandableAbstractListFilter(ListExpandableAbstractAdapter adapter)
            : base()
        {
            _result = new List<ExpandListItemAbstractGroup>();
            _adapter = adapter;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Performs the filtering 
        /// </summary>
        /// <param name="constraint">a char sequence</param>
        /// <returns>Filter result</returns>
        protected override FilterResults PerformFiltering(ICharSequence constraint)
        {
            FilterResults results = new FilterResults();
            results.Count = 0;
            search = constraint == null ? string.Empty : constraint.ToString().ToLower();
 
            IList<ExpandListItemAbstractChild> child;
            IList<ExpandListItemAbstractGroup> res = new List<ExpandListItemAbstractGroup>();
            foreach (var group in _result)
            {
                child = new List<ExpandListItemAbstractChild>();
                foreach (var subChild in group.childItems)
                {
                    // A null or empty constraint keeps every child; otherwise a child stays when
                    // its lower-cased name contains the lower-cased text, e.g. "ro" keeps "Room"
                    // but not "Hall".
                    if (constraint == null || constraint.ToString() == null || constraint.Length() == 0 ||
                        subChild.name.ToString().ToLower().Contains(constraint.ToString().ToLower()))
                    {
                        child.Add(subChild);
                    }
                }
                // Groups with no surviving child, including groups that had no children at all,
                // are dropped, so Count counts kept groups: A{Hall, Room} and B{Desk} filtered by
                // "ro" give one new group A{Room} and Count 1.
                if (child.Count > 0)
                {
                    results.Count++;
                    res.Add(new ExpandListItemAbstractGroup(group.name, child));
                }
            }

            _filteredResult = res;
            // Values is never set; the filtered list reaches PublishResults through
            // _filteredResult instead.
            return results;
        }

        /// <summary>
        /// Updates the adapter with the filtered result.
        /// </summary>
        /// <param name="constraint"></param>
        /// <param name="results"></param>
        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            _adapter.setNewItems(_filteredResult);
            _adapter.NotifyDataSetInvalidated();
        }

        #endregion
    }
}
