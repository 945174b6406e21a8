/*
 * SQLite copy of a Satellite domain object with its own key and two bookmark flags.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientSatellite : Satellite, IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public bool isBookmarked { get; set; }
        public bool isWebBookmarked { get; set; }

        public ClientSatellite()
        {
        }

        /// <summary>
        /// Copies image, id, name and session number only; both bookmark flags start false, and ID
        /// is left for SQLite to assign.
        /// </summary>
        public ClientSatellite(Satellite sat)
        {
            Image = sat.Image;
            SatelliteId = sat.SatelliteId;
            SatelliteName = sat.SatelliteName;
            SessionNumber = sat.SessionNumber;
        }
    }
}
