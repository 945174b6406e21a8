/*
 * A list of Exhibition items. When serialized as a data contract, the collection and each element
 * take the names set in the attribute.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "exhibitions", ItemName = "exhibition")]
    public class ExhibitionCollection : List<Exhibition>
    {
        public ExhibitionCollection() : base()
        { }

        public ExhibitionCollection(IEnumerable<Exhibition> items)
            : base(items)
        {
        }
    }
}
