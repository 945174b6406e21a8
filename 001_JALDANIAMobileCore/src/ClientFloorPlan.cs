/*
 * SQLite row that names a floor plan image together with its FloorPlanType and display name. It
 * derives from no domain type and is filled through the three-value constructor.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;
using System;

namespace JALDANIA.Mobile.Core
{
    public class ClientFloorPlan : IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string ImageName { set; get; }
        public FloorPlanType Type { set; get; }
        public string Name { set; get; }

        public ClientFloorPlan()
        {

        }
        public ClientFloorPlan(string imageName, FloorPlanType type, string name)
        {
            this.ImageName = imageName;
            this.Type = type;
            this.Name = name;
        }
    }
}
