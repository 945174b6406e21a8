using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Data Status Property.
    /// </summary>
    /// <remarks>
    /// This ClientEntity is used to hold all types of Data Status.
    /// </remarks>
    public class DataStatusProperty : IClientEntity
    {
        /// <summary>
        /// Key and value pair for a data status entry; the value is stored as text, whatever its
        /// type.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public PropertyKey PropertyKey { get; set; }
        public string PropertyValue { get; set; }

        public DataStatusProperty()
        {
        }

        public DataStatusProperty(PropertyKey key, string value)
        {
            this.PropertyKey = key;
            this.PropertyValue = value;
        }
    }
}
