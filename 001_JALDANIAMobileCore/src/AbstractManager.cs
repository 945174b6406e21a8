/*
 * Static access to abstract records, all routed through one shared DataManager. C# runs the static
 * constructor, which builds it and calls ManageDatabase, before any member here executes, so
 * callers need no setup call.
 */
using System.Collections.Generic;
using JALDANIA.Mobile.Core.DataAccessLayer;

namespace JALDANIA.Mobile.Core
{
    public class AbstractManager
    {
        static DataManager dtMgr;

        static AbstractManager()
        {
                dtMgr = new DataManager();
                dtMgr.ManageDatabase();
        }


        public static ClientAbstract GetAbstract(int id)
        {
            return dtMgr.GetAbstract(id);
        }

        public static IList<ClientAbstract> GetAbstracts()
        {
                // Copies the result into a new List, so callers can change the list without
                // altering what DataManager returned.
                return new List<ClientAbstract>(dtMgr.GetAllAbstracts());
        }

        public static ClientAbstract GetAbstractByAbsno(int presAbsno)
        {
                return dtMgr.GetAbstractByAbsno(presAbsno);
        }

        public static void Update(ClientAbstract abstrct)
        {
            dtMgr.UpdateAbstract(abstrct);
        }
    }
}
