/*
 * A list of Track items whose data-contract names come from the attribute, for the collection and
 * for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "tracks", ItemName = "track")]
    public class TrackCollection : List<Track>
    {
        public TrackCollection() : base()
        { }

        public TrackCollection(IEnumerable<Track> items)
            : base(items)
        {
        }
    }
}
