/*
 * A list of AffiliatedEvent items. When serialized as a data contract, the collection and each
 * element take the names set in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "affiliatedevents", ItemName = "affiliatedevent")]
    public class AffiliatedEventCollection : List<AffiliatedEvent>
    {
        public AffiliatedEventCollection() : base()
        { }

        public AffiliatedEventCollection(IEnumerable<AffiliatedEvent> items)
            : base(items)
        {
        }
    }
}
