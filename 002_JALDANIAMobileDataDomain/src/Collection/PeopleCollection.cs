/*
 * A list of People items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "peoples", ItemName = "people")]
    public class PeopleCollection : List<People>
    {
        public PeopleCollection() : base()
        { }

        public PeopleCollection(IEnumerable<People> items)
            : base(items)
        {
        }
    }
}
