/*
 * An internal map record with a name, a file path and long reference coordinates. It has no
 * data-contract attributes.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    class Map
    {
        public virtual int MapId { get; set; }
        public virtual string MapName { get; set; }
        public virtual string MapPath { get; set; }
        public virtual long RefX { get; set; }
        public virtual long RefY { get; set; }
    }
}
