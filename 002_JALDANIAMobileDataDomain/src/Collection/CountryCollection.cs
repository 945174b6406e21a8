/*
 * A list of Country items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "countries", ItemName = "country")]
    public class CountryCollection : List<Country>
    {
        public CountryCollection() : base()
        { }

        public CountryCollection(IEnumerable<Country> items)
            : base(items)
        {
        }
    }
}
