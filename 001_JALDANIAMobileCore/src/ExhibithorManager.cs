/*
 * Static wrapper that passes exhibitor updates to its own DataManager; unlike AbstractManager, its
 * static constructor does not call ManageDatabase.
 */
using JALDANIA.Mobile.Core.DataAccessLayer;

namespace JALDANIA.Mobile.Core
{
    public class ExhibithorManager
    {
        static DataManager dtMgr;

        static ExhibithorManager()
        {
            dtMgr = new DataManager();
        }

        public static void UpdateExhibition(ClientExhibitor exhibitor)
        {
            dtMgr.UpdateExhibitor(exhibitor); 
        }
    }
}
