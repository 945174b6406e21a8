/*
 * Holds one group of a generic expandable list: a display name, its child items as Java objects,
 * and a ListGroupChildType telling what kind of children it holds.
 */
using System.Collections.Generic;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Data.Domain;
using Java.Lang;

namespace JALDANIA.Mobile.Droid
{
    public class ExpandListItemGenericGroup: Java.Lang.Object
    {
        #region Getter & Setter
        public string name { get; set; }
        public ListGroupChildType type { get; set; }
        public IList<Java.Lang.Object> childItems { get; set; } 
        #endregion

        public ExpandListItemGenericGroup(string name, IList<Java.Lang.Object> childItems, ListGroupChildType type)
        {
            this.name = name;
            this.childItems = childItems;
            this.type = type;
        }
    }
}
