/*
 * Stores a presentation locally, adding a bookmark flag, a placeholder form, and getters that turn
 * a missing start or end time into today's date.
 */
using JALDANIA.Mobile.Data.Domain;
using System;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientPresentation : Presentation, IClientEntity
    {
        /// <summary>
        /// Exists only on this client type, and the copy constructor does not set it, so new copies
        /// start as false.
        /// </summary>
        public bool isBookmarked { get; set; }
        public ClientPresentation()
        {

        }

        /// <summary>
        /// Builds a placeholder with "Error" text and zero numbers. Both times are set to today at
        /// midnight.
        /// </summary>
        public ClientPresentation(string ex)
        {
            this.Number = "Error";
            this.PresentationId = 0;
            this.SessionId = 0;
            this.Title = "Error";
            this.Authors = "Error";
            this.EndTime = DateTime.Today;
            this.StartTime = DateTime.Today;
            this.Status = 0;
            this.Order = 0;
            this.Length = 0;
            this.PresAbsno = 0;
        }

        public ClientPresentation(Presentation presentation)
        {
            this.Number = presentation.Number;
            this.PresentationId = presentation.PresentationId;
            this.SessionId = presentation.SessionId;
            this.Title = presentation.Title;
            this.Authors = presentation.Authors;
            this.EndTime = presentation.EndTime;
            this.StartTime = presentation.StartTime;
            this.Status = presentation.Status;
            this.Order = presentation.Order;
            this.Length = presentation.Length;
            this.PresAbsno = presentation.PresAbsno;
        }

        /// <summary>
        /// A null StartTime yields today at midnight instead of throwing, so callers always get a
        /// value. GetEndTime below follows the same rule.
        /// </summary>
        public DateTime GetStartTime()
        {
            if (this.StartTime != null)
                return this.StartTime.Value;
            else
                return DateTime.Today;
        }

        public DateTime GetEndTime()
        {
            if (this.EndTime != null)
                return this.EndTime.Value;
            else
                return DateTime.Today;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
