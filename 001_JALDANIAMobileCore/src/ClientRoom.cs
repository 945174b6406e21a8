/*
 * Stores a room locally with its capacity, order and map coordinates, plus a name-only constructor
 * and a fixed id check.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientRoom : Room, IClientEntity
    {
        public ClientRoom()
        {

        }

        /// <summary>
        /// Uses the name for both Name and ShortName and sets every number, including RoomId, to
        /// zero.
        /// </summary>
        public ClientRoom(string name)
        {
            this.Capacity = 0;
            this.Name = name;
            this.RoomId = 0;
            this.ShortName = name;
            this.RoomOrder = 0;
            this.CoordX = 0;
            this.CoordY = 0;
        }

        public ClientRoom(Room room)
        {
            this.Capacity = room.Capacity;
            this.Name = room.Name;
            this.RoomId = room.RoomId;
            this.ShortName = room.ShortName;
            this.RoomOrder = room.RoomOrder;
            this.CoordX = room.CoordX;
            this.CoordY = room.CoordY;
        }

        public bool isGVRoom()
        {
            // Returns true only for RoomId 14, 15, 35, 36 or 40. For example, 36 gives true, 37
            // gives false, and a name-only room (RoomId 0) gives false.
            if(this.RoomId == 14 || this.RoomId == 15 || this.RoomId == 35 || this.RoomId == 36 || this.RoomId == 40 )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
