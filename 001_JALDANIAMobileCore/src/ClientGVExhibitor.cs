/*
 * SQLite copy of a GVExhibitor domain object that adds an auto-increment ID key.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientGVExhibitor : GVExhibitor, IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public ClientGVExhibitor()
        {

        }

        /// <summary>
        /// Copies the eight domain fields; ID stays 0, so SQLite assigns it when the row is
        /// inserted.
        /// </summary>
        public ClientGVExhibitor(GVExhibitor ex)
        {
            BoothNumber = ex.BoothNumber;
            CoordX = ex.CoordX;
            CoordY = ex.CoordY;
            Description = ex.Description;
            ExhibitType = ex.ExhibitType;
            GVExhibitorId = ex.GVExhibitorId;
            OrganizerDetail = ex.OrganizerDetail;
            Title = ex.Title;
        }
    }
}
