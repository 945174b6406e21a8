/*
 * Local SQLite bookmark row: a BookmarkType enum value stored as an int, plus the bookmarked
 * item's id, with ID assigned on insert.
 */
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientBookmark : IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int BookmarkType { get; set; }
        public int BookmarkId { get; set; }

        public ClientBookmark() { }
        public ClientBookmark(BookmarkType type, int itemId) 
        {
            BookmarkType = (int)type;
            BookmarkId = itemId;
        }
    }
}
