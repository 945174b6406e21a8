/*
 * A list of Committee items. Data-contract serialization uses the collection and item names given
 * exactly as written in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "committees", ItemName = "committe")]
    public class CommitteeCollection : List<Committee>
    {
        public CommitteeCollection() : base()
        { }

        public CommitteeCollection(IEnumerable<Committee> items)
            : base(items)
        {
        }
    }
}
