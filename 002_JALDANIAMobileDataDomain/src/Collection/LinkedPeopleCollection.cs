/*
 * A list of LinkedPeople items. When serialized as a data contract, the collection and each
 * element take the names set in the attribute below.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "linkedPeoples", ItemName = "linkedPeople")]
    public class LinkedPeopleCollection : List<LinkedPeople>
    {
        public LinkedPeopleCollection() : base()
        { }

        public LinkedPeopleCollection(IEnumerable<LinkedPeople> items)
            : base(items)
        {
        }
    }
}
