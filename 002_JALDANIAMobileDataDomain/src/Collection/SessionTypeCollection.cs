/*
 * A list of SessionType items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "sessionTypes", ItemName = "sessionType")]
    public class SessionTypeCollection : List<SessionType>
    {
        public SessionTypeCollection() : base()
        { }

        public SessionTypeCollection(IEnumerable<SessionType> items)
            : base(items)
        {
        }
    }
}
