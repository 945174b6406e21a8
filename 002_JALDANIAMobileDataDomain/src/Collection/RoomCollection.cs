/*
 * A list of Room items whose data-contract names come from the attribute, for the collection and
 * for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "rooms", ItemName = "room")]
    public class RoomCollection : List<Room>
    {
        public RoomCollection() : base()
        { }

        public RoomCollection(IEnumerable<Room> items)
            : base(items)
        {
        }
    }
}
