/*
 * Stores a time slot with its labels locally. Its getters return today at midnight when a start or
 * end time is missing.
 */
using JALDANIA.Mobile.Data.Domain;
using System;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    public class ClientTimeSlot : TimeSlot, IClientEntity
    {
        public ClientTimeSlot()
        {

        }
        /// <summary>
        /// Copies five fields. ID is not copied and keeps its default 0.
        /// </summary>
        public ClientTimeSlot(TimeSlot timeSlot)
        {
            this.EndTime = timeSlot.EndTime;
            this.StartTime = timeSlot.StartTime;
            this.Label = timeSlot.Label;
            this.TimeSlotId = timeSlot.TimeSlotId;
            this.SubLabel = timeSlot.SubLabel;
        }

        public DateTime GetEndTime()
        {
            if (this.EndTime != null)
                return this.EndTime.Value;
            else
                return DateTime.Today;
        }

        public DateTime GetStartTime()
        {
            if (this.StartTime != null)
                return this.StartTime.Value;
            else
                return DateTime.Today;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
