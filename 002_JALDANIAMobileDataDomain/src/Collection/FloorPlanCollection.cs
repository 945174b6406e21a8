/*
 * A list of FloorPlan items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "floorplans", ItemName = "floorplan")]
    public class FloorPlanCollection : List<FloorPlan>
    {
        public FloorPlanCollection() : base()
        { }

        public FloorPlanCollection(IEnumerable<FloorPlan> items)
            : base(items)
        {
        }
    }
}
