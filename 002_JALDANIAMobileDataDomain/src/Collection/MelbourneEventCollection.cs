/*
 * A list of MelbourneEvent items. Data-contract serialization uses the collection and item names
 * exactly as written in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "melbourneeeventes", ItemName = "melbourneeevente")]
    public class MelbourneEventCollection : List<MelbourneEvent>
    {
        public MelbourneEventCollection() : base()
        { }

        public MelbourneEventCollection(IEnumerable<MelbourneEvent> items)
            : base(items)
        {
        }
    }
}
