/*
 * A list of Coordinate items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "coordinates", ItemName = "coordinate")]
    public class CoordinateCollection : List<Coordinate>
    {
        public CoordinateCollection() : base()
        { }

        public CoordinateCollection(IEnumerable<Coordinate> items)
            : base(items)
        {
        }
    }
}
