/*
 * Copies an exhibitor into a sqlite-net row, including its map coordinates, booth number, icon and
 * logo.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientExhibitor : Exhibitor, IClientEntity
    {
        public ClientExhibitor()
        {

        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Copies eight fields. ID keeps its default 0 and serves as the separate local key.
        /// </summary>
        public ClientExhibitor(Exhibitor ex)
        {
            this.CoordX = ex.CoordX;
            this.CoordY = ex.CoordY;
            this.Description = ex.Description;
            this.BoothNumber = ex.BoothNumber;
            this.Icon = ex.Icon;
            this.Logo = ex.Logo;
            this.Name = ex.Name;
            this.ExhibitorId = ex.ExhibitorId;

        }
    }
}
