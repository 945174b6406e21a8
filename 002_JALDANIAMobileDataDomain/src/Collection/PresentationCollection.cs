/*
 * A list of Presentation items. When serialized as a data contract, the collection and each
 * element take the names set in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "presentations", ItemName = "presentation")]
    public class PresentationCollection : List<Presentation>
    {
        public PresentationCollection() : base()
        { }

        public PresentationCollection(IEnumerable<Presentation> items)
            : base(items)
        {
        }
    }
}
