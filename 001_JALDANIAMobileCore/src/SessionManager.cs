/*
 * Static entry point that forwards session updates to a single DataManager, created once by the
 * static constructor and shared by every call.
 */
using JALDANIA.Mobile.Data.Domain;
using JALDANIA.Mobile.Data.Domain.Collection;
using JALDANIA.Mobile.Core.DataAccessLayer;

namespace JALDANIA.Mobile.Core
{
    public static class SessionManager
    {
        private static DataManager dtMgr;
       

        static SessionManager()
        {
            dtMgr = new DataManager();
            
        }

        public static void UpdateSession(ClientSession session)
        {
            dtMgr.UpdateSession(session);
        }

    }
}
