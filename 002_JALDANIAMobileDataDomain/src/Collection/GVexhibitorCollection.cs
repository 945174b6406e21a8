/*
 * A list of GVExhibitor items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "gvexhibitors", ItemName = "gvexhibitor")]
    public class GVexhibitorCollection : List<GVExhibitor>
    {
        public GVexhibitorCollection() : base()
        { }

        public GVexhibitorCollection(IEnumerable<GVExhibitor> items)
            : base(items)
        {
        }
    }
}
