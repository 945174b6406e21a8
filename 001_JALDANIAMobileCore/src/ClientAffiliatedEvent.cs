/*
 * Copies an affiliated event into a sqlite-net row. Instead of keeping the schedule XML, the
 * constructor turns it into display text with one "<br />"-terminated line per Schedule element.
 */
using JALDANIA.Mobile.Data.Domain;
using System;
using System.Linq;
using SQLite;

namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Affiliated event.
    /// </summary>
    public class ClientAffiliatedEvent : AffiliatedEvent, IClientEntity
    {
        public ClientAffiliatedEvent()
        {
        }

        public ClientAffiliatedEvent(AffiliatedEvent evt)
        {
            this.EventId = evt.EventId;
            this.EventName = evt.EventName;
            this.EventDescription = evt.EventDescription;
            this.EventLocationCity = evt.EventLocationCity;
            this.EventLocationCountry = evt.EventLocationCountry;
            this.EventSchedulesXml = "";

            try
            {
                // A null input, malformed XML, a missing From or To element and an unparsable date
                // all end up in the catch below.
                var xmlDoc = System.Xml.Linq.XElement.Parse(evt.EventSchedulesXml);
                foreach (var schedule in xmlDoc.Elements("Schedule"))
                {
                    // DateTime.Parse uses the current culture, so the accepted date format depends
                    // on device settings.
                    var from = DateTime.Parse(schedule.Element("From").Value);
                    var to = DateTime.Parse(schedule.Element("To").Value);
                    string evntTime = string.Empty;

                    // Only a schedule that starts and ends on the same calendar day gets text. For
                    // example, From 09:00 and To 10:30 give "09:00 - 10:30, " plus the day as
                    // dd.MM.yyyy. A multi-day entry adds only "<br />".
                    if (DateTime.Compare(from.Date, to.Date) == 0)
                    {
                        evntTime = from.ToString("HH:mm") + " - " + to.ToString("HH:mm");
                        evntTime = evntTime + ", " + from.Date.ToString("dd.MM.yyyy");
                    }

                    this.EventSchedulesXml = this.EventSchedulesXml + evntTime + "<br />";

                }
            }
            catch
            {
                // Any failure discards the lines already built, so the result is either complete
                // or empty.
                this.EventSchedulesXml = "";
            }

            this.EventTargetAudience = evt.EventTargetAudience;
            this.EventType = evt.EventType;
            this.ProfileOrganisation = evt.ProfileOrganisation;
            this.EventScheduleFirstDay = evt.EventScheduleFirstDay;
            this.EventWebSite = evt.EventWebSite;
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
