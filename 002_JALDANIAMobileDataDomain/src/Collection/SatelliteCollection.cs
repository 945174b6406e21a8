/*
 * A list of Satellite items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "satellites", ItemName = "satellite")]
    public class SatelliteCollection : List<Satellite>
    {
        public SatelliteCollection() : base()
        { }

        public SatelliteCollection(IEnumerable<Satellite> items)
            : base(items)
        {
        }
    }
}
