/*
 * A list of RoadmapSession items. When serialized as a data contract, the collection and each
 * element take the names set in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "roadmapsessions", ItemName = "roadmapsession")]
    public class RoadmapSessionCollection : List<RoadmapSession>
    {
        public RoadmapSessionCollection() : base()
        { }

        public RoadmapSessionCollection(IEnumerable<RoadmapSession> items)
            : base(items)
        {
        }
    }
}
