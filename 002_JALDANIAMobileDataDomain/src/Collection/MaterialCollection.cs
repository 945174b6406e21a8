/*
 * A list of Material items whose data-contract names come from the attribute below, for the
 * collection and for each element.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain.Collection
{
    [CollectionDataContract(Name = "materials", ItemName = "material")]
    public class MaterialCollection : List<Material>
    {
        public MaterialCollection() : base()
        { }

        public MaterialCollection(IEnumerable<Material> items)
            : base(items)
        {
        }
    }
}
