/*
 * A list of Exhibitor items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "exhibitors", ItemName = "exhibitor")]
    public class ExhibitorCollection : List<Exhibitor>
    {
        public ExhibitorCollection() : base()
        { }

        public ExhibitorCollection(IEnumerable<Exhibitor> items)
            : base(items)
        {
        }
    }
}
