/*
 * A list of Summary items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "summaries", ItemName = "summary")]
    public class SummaryCollection : List<Summary>
    {
        public SummaryCollection() : base()
        { }

        public SummaryCollection(IEnumerable<Summary> items)
            : base(items)
        {
        }
    }
}
