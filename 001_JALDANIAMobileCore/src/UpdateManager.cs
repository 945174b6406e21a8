/*
 * Static entry point for news updates and bookmarks, all going through a private DataManager. Each
 * bookmark call first looks up a stored match with SearchBookmark.
 */
using System.Collections.Generic;
using JALDANIA.Mobile.Core.DataAccessLayer;

namespace JALDANIA.Mobile.Core
{
    public static class UpdateManager
    {
        static DataManager dtMgr;
        static UpdateManager()
        {
                dtMgr = new DataManager();
        }


        public static void UpdateNews(ClientNews item)
        {
            dtMgr.UpdateNews(item);
        }


        public static void AddBookmark(ClientBookmark item)
        {
            // Inserts only when no stored match exists, so adding the same bookmark twice leaves
            // one row.
            if(dtMgr.SearchBookmark(item) == null)
            {
                dtMgr.AddBookmark(item);
            }
        }

        public static void RemoveBookmark(ClientBookmark item)
        {
            ClientBookmark cb = dtMgr.SearchBookmark(item);
            if(cb != null)
            {
                // Deletes the stored row returned by the search rather than the argument; if
                // nothing matches, nothing happens.
                dtMgr.RemoveBookmark(cb);
            }
        }

        public static bool IsBookmarked(ClientBookmark item)
        {
            return (dtMgr.SearchBookmark(item) != null);
        }

        public static IList<ClientBookmark> GetAllBookmark()
        {
            return new List<ClientBookmark>(dtMgr.GetAllClientBookmark());
        }
    }
}
