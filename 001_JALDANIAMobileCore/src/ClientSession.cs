/*
 * Stores a session locally with an error placeholder form and getters that replace a missing time
 * or date with today. It also maps TypeId to a subtype label.
 */
using JALDANIA.Mobile.Data.Domain;
using SQLite;
using System;

namespace JALDANIA.Mobile.Core
{
    public class ClientSession : Session, IClientEntity
    {
        public ClientSession()
        {

        }

        /// <summary>
        /// Builds a placeholder: the error text goes to Description, Number is "000000", the ids
        /// are 0 and all times are today at midnight. CommitteeId and IsCme keep their defaults.
        /// </summary>
        public ClientSession(string ex)
        {
            this.Date = DateTime.Today;
            this.Description = ex;
            this.EndTime = DateTime.Today;
            this.Number = "000000";
            this.RoomId = 0;
            this.SessionId = 0;
            this.StartTime = DateTime.Today;
            this.Title = "Error System Session";
            this.TypeId = 0;
        }
        /// <summary>
        /// Copies eleven fields. ID is not copied and stays 0 as the local key.
        /// </summary>
        public ClientSession(Session ses)
        {
            this.Date = ses.Date;
            this.Description = ses.Description;
            this.EndTime = ses.EndTime;
            this.Number = ses.Number;
            this.RoomId = ses.RoomId;
            this.SessionId = ses.SessionId;
            this.StartTime = ses.StartTime;
            this.Title = ses.Title;
            this.TypeId = ses.TypeId;
            this.CommitteeId = ses.CommitteeId;
            this.IsCme = ses.IsCme;
        }

        /// <summary>
        /// In all three getters, a null StartTime, EndTime or Date falls back to today at midnight.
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

        public DateTime GetDate()
        {
            if (this.Date != null)
                return this.Date.Value;
            else
                return DateTime.Today;
        }

        public string getGVSubType()
        {
            // Ids 15 to 19 give the first label, 25, 27 and 29 give the second, and 30, 31 and 33
            // give the third. Gaps such as 26, 28 or 32, and every other id, give "Other".
            if (this.TypeId == 15 || this.TypeId == 16 || this.TypeId == 17 || this.TypeId == 18 || this.TypeId == 19)
            {
                return "Global Village Sessions";
            }
            else if (this.TypeId == 25 || this.TypeId == 27 || this.TypeId == 29)
            {
                return "Performances";
            }
            else if (this.TypeId == 30 || this.TypeId == 31 || this.TypeId == 33)
            {
                return "Film Screening";
            }
            else
            {
                return "Other";
            }
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
