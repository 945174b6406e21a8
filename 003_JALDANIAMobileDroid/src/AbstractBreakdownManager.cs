/*
 * Builds grouped lists of abstracts for an expandable list. Each abstract in the shared data
 * context is wrapped as a child item, the children are grouped by category, track or type, and
 * each group becomes a named group item. getGroupedAbstract picks the grouping from the criteria,
 * and getSingleGroupedAbstract wraps one given abstract.
 */
using System;
using System.Collections.Generic;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core.Helpers;
using Java.Lang;
using System.Linq;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Droid
{
	public class AbstractBreakdownManager
	{
		public AbstractBreakdownManager ()
		{
		}
		/// <summary>
		/// Returns null for any criteria other than Category, Track or Type, so callers must handle
		/// a null list.
		/// </summary>
		public IList<ExpandListItemAbstractGroup> getGroupedAbstract(AbstractBreakdownCriteria criteria){
			switch (criteria) {
			case AbstractBreakdownCriteria.Category:
				return getGroupedAbstractByCategory();
			case AbstractBreakdownCriteria.Track:
				return getGroupedAbstractByTrack();
			case AbstractBreakdownCriteria.Type:
				return getGroupedAbstractByType();
			default:
				break;
			}
			return null;
		}

		/// <summary>
		/// Builds a list holding exactly one group, named groupName, whose only child is abstr; the
		/// data context is not read.
		/// </summary>
		public IList<ExpandListItemAbstractGroup> getSingleGroupedAbstract(string groupName,ClientAbstract abstr){
			IList <ExpandListItemAbstractChild> list = new List<ExpandListItemAbstractChild>();	
			IList <ExpandListItemAbstractGroup> temp = new List<ExpandListItemAbstractGroup>();
			list.Add (new ExpandListItemAbstractChild (abstr));
		
			temp.Add( new ExpandListItemAbstractGroup (groupName, list));
			
			return temp;
		}

		private IList<ExpandListItemAbstractGroup> getGroupedAbstractByCategory(){
			IList <ExpandListItemAbstractChild> list = new List<ExpandListItemAbstractChild>();	
			IList <ExpandListItemAbstractGroup> temp = new List<ExpandListItemAbstractGroup>();
			
			foreach (ClientAbstract s in ClientDataContext.Instance.Abstracts) {
			
				list.Add (new ExpandListItemAbstractChild (s));
			}
			// GroupBy keeps keys in order of first appearance, so sorting first makes the groups
			// come out in category-name order.
			var q = list.OrderBy(s=>s.abst.getFullCategoryName()).GroupBy(s=>s.abst.getFullCategoryName());
			foreach (var result in q) {
				temp.Add( new ExpandListItemAbstractGroup (result.Key, result.ToList()));
			}
			return temp;
		}

		private IList<ExpandListItemAbstractGroup> getGroupedAbstractByTrack(){
			IList <ExpandListItemAbstractChild> list = new List<ExpandListItemAbstractChild>();	
			IList <ExpandListItemAbstractGroup> temp = new List<ExpandListItemAbstractGroup>();
			
			foreach (ClientAbstract s in ClientDataContext.Instance.Abstracts) {

				list.Add (new ExpandListItemAbstractChild (s));
			}
			// Sorts by the Track value but groups by full track name, so groups follow Track order
			// rather than alphabetical name order.
			var q = list.OrderBy(s=>s.abst.Track).GroupBy(s=>s.abst.GetFullTrackName());
			foreach (var result in q) {
				temp.Add( new ExpandListItemAbstractGroup (result.Key, result.ToList()));
			}
			return temp;
		}

		private IList<ExpandListItemAbstractGroup> getGroupedAbstractByType(){
			IList <ExpandListItemAbstractChild> list = new List<ExpandListItemAbstractChild>();	
			IList <ExpandListItemAbstractGroup> temp = new List<ExpandListItemAbstractGroup>();
			
			foreach (ClientAbstract s in ClientDataContext.Instance.Abstracts) {

				list.Add (new ExpandListItemAbstractChild (s));
			}
			// No sorting here: groups appear in the order each type name first occurs in the
			// context's abstracts, and children keep that order too.
			var q = list.GroupBy(s=>s.abst.TypeName);
			foreach (var result in q) {
				temp.Add( new ExpandListItemAbstractGroup (result.Key, result.ToList()));
			}
			return temp;
		}


	}
}
