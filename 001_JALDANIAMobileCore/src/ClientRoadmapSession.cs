/*
 * SQLite row linking a roadmap to a session by their ids; the copy constructor copies only those
 * two ids and leaves the local ID for insert.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientRoadmapSession : RoadmapSession, IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public ClientRoadmapSession()
            : base()
        {

        }

        public ClientRoadmapSession(RoadmapSession rs)
        {
            RoadmapId = rs.RoadmapId;
            SessionId = rs.SessionId;
        }
    }
}
