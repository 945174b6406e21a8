/*
 * A list of Abstract items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "abstracts", ItemName = "abstract")]
    public class AbstractCollection : List<Abstract>
    {
        public AbstractCollection() : base()
        { }

        public AbstractCollection(IEnumerable<Abstract> items)
            : base(items)
        {
        }
    }
}
