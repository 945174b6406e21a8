/*
 * SQLite row holding one delegate's username and password plus two flags, which the constructor
 * sets false until callers change them.
 */
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientDelegateProfile : IClientEntity
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public bool IsDelegateProfile { get; set; }
        public bool IsVerifed { get; set; }
        public string Username { get; set; }
        public string Passwd { get; set; }

        public ClientDelegateProfile()
        {
            IsDelegateProfile = false;
            IsVerifed = false;
        }
    }
}
