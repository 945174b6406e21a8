/*
 * Provides a roadmap row copy plus a static helper that returns every roadmap through one shared
 * DataManager.
 */
using JALDANIA.Mobile.Data.Domain;
using System.Collections.Generic;
using JALDANIA.Mobile.Core.DataAccessLayer;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientRoadmap : Roadmap, IClientEntity
    {
        public ClientRoadmap()
        {
                
        }

        public ClientRoadmap(Roadmap roadmap)
        {
            this.Name = roadmap.Name;
            this.RoadmapId = roadmap.RoadmapId;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }

    public static class RoadmapManager
    {
        static RoadmapManager()
        {
            
        }

        /// <summary>
        /// Created once when RoadmapManager is first used, and shared by every caller.
        /// </summary>
        private static DataManager dtMgr = new DataManager();

        public static IList<ClientRoadmap> GetRoadmaps()
        {
            // Copies the result into a new list on each call, so callers can change it freely. A
            // null result throws ArgumentNullException.
            return new List<ClientRoadmap>(dtMgr.GetAllRoadmap());
        }
    }

}
