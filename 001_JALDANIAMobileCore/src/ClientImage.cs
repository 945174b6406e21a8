/*
 * SQLite row that holds raw image bytes under a name.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientImage : IClientEntity
    {
        public byte[] image { get; set; }
        public string name { get; set; }

        public ClientImage()
        {

        }

        /// <summary>
        /// Stores the given array reference, so later changes to that array show through this
        /// object.
        /// </summary>
        public ClientImage(byte[] image, string name)
        {
            this.image = image;
            this.name = name;
        }
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
