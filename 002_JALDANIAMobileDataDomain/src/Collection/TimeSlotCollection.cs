/*
 * A list of TimeSlot items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "timeslots", ItemName = "timeslot")]
    public class TimeSlotCollection : List<TimeSlot>
    {
        public TimeSlotCollection() : base()
        { }

        public TimeSlotCollection(IEnumerable<TimeSlot> items)
            : base(items)
        {
        }
    }
}
