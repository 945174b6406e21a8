/*
 * A list of Session items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "sessions", ItemName = "session")]
    public class SessionCollection : List<Session>
    {
        public SessionCollection() : base()
        { }

        public SessionCollection(IEnumerable<Session> items)
            : base(items)
        {
        }
    }
}
