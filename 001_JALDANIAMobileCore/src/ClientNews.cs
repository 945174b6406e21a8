/*
 * Local storable form of a Notification: the copying constructor takes over six of its properties
 * and starts it unread, while SQLite assigns ID on insert as an auto-increment primary key.
 */
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Core
{
    public class ClientNews :Notification, IClientEntity
    {
        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; } 

        public bool MarkAsRead { get; set; }

        public ClientNews() : base() { }

        public ClientNews(Notification news) : base() {
            Icon = news.Icon;
            MobileNotification = news.MobileNotification;
            NotificationId = news.NotificationId;
            Text = news.Text;
            Title = news.Title;
            PublishDate = news.PublishDate;
            MarkAsRead = false;
        }
    }
}
