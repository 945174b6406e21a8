/*
 * A serializable notification with a title, text, icon and an optional publish date. Unlike most
 * records here, its properties are not virtual.
 */
using System;
using System.Runtime.Serialization;

namespace JALDANIA.Mobile.Data.Domain
{
    [DataContract]
    public class Notification
    {
        [DataMember]
        public int NotificationId { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Text { get; set; }
        /// <summary>
        /// Nullable, so a notification may carry no publish date at all.
        /// </summary>
        [DataMember]
        public DateTime? PublishDate { get; set; }
        [DataMember]
        public string Icon { get; set; }
        /// <summary>
        /// MobileNotification and SponsorNotification are independent flags, so both, either or
        /// neither may be set.
        /// </summary>
        [DataMember]
        public bool MobileNotification { get; set; }
        [DataMember]
        public bool SponsorNotification { get; set; }
    }
}
