/*
 * Stores a GeneralInfo as a SQLite row with its own auto-increment ID; the copy constructor
 * carries over id, title, logo and description but not ID.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientGeneralInfo : GeneralInfo, IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public ClientGeneralInfo()
        {

        }

        public ClientGeneralInfo(GeneralInfo info)
        {
            GeneralInfoId = info.GeneralInfoId;
            Title = info.Title;
            Logo = info.Logo;
            Description = info.Description;
        }
    }
}
