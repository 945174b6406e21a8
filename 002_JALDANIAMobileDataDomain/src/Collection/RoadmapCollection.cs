/*
 * A list of Roadmap items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "roadmaps", ItemName = "roadmap")]
    public class RoadmapCollection : List<Roadmap>
    {
        public RoadmapCollection() : base()
        { }

        public RoadmapCollection(IEnumerable<Roadmap> items)
            : base(items)
        {
        }
    }
}
