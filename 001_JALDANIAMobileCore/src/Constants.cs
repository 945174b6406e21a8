/*
 * Build-time settings for the client: web service endpoints, floor plan image locations,
 * conference day numbers with matching display text, push notification and analytics settings, and
 * the name and title strings. Everything is const or static readonly. Nothing here changes at run
 * time except through the mutable lists.
 */
using System.Collections.Generic;
using JALDANIA.Mobile.Data.Domain;


namespace JALDANIA.Mobile.Core
{
    public class Constants
    {
        /// <summary>
        /// The three base URLs end with "/". The endpoint URLs below spell out the full address
        /// instead of building on these bases, so editing a base changes no endpoint.
        /// </summary>
        public const string JaldaniaBaseUrl = @"http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/";
        public const string EventBaseUrl = @"http://jaldania.webservices.conference.example/Event/Events.svc/";
        public const string BackOfficeUrl = @"http://backoffice.conference.example/api/";
        /// <summary>
        /// Each endpoint is a const, so its value is copied into every assembly that references it.
        /// Changing one means rebuilding those assemblies.
        /// </summary>
        public const string SessionsDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/sessions";
        public const string SessionsTypesDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/sessiontypes";
        public const string PresentationsDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/presentations";
        public const string CommitteeDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/committees";
        public const string VotingAdressUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/votingadress";
        public const string AbstractsDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/abstracteds";
        public const string PeoplesDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/peoples";
        public const string LinkedPeoplesDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/linkedpeoples";
        public const string RoadmapDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/roadmaps";
        public const string RoadmapSessionDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/roadmapsession";
        public const string TimeSlotDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/timeslot"; 
        /// <summary>
        /// This endpoint and the exhibitor, satellite, event, general information and notification
        /// endpoints share the host of BackOfficeUrl, not JaldaniaBaseUrl.
        /// </summary>
        public const string RoomsDataUrl = "http://backoffice.conference.example/api/Room";
        public const string AffiliatedEventDataUrl = "http://jaldania.webservices.conference.example/Event/Events.svc/events";
        public const string BookmarkDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/bookmark";
        public const string ProfileDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/profile";
        public const string ProfileInfoDataUrl = "http://jaldania.webservices.conference.example/programme/JaldaniaMobile.svc/profileInfo";
        public const string ExhibitorsDataUrl = @"http://backoffice.conference.example/api/Exhibitor";
        public const string GVExhibitorsDataUrl = @"http://backoffice.conference.example/api/GVExhibitor";
        public const string SatelliteDataUrl = @"http://backoffice.conference.example/api/Satellite";
        public const string MelbourneEventDataUrl = @"http://backoffice.conference.example/api/MelbourneEvent";
        public const string GeneralInfoDataUrl = @"http://backoffice.conference.example/api/GeneralInformation";
        public const string NotificationDataUrl = @"http://backoffice.conference.example/api/Notification";

        //Floorplan Images 
        public const string FloorPlanRoomGV = @"gvroom.jpg";
        /// <summary>
        /// Unlike the GetMap endpoints below, this and PicturesRessourcesUrl are folder addresses
        /// ending in "/". FloorPlanRoomGV holds a bare file name, not a URL.
        /// </summary>
        public const string FloorPlanRoomGVURL = @"http://www.previous-conference.example/WebContent/image/";
        public const string FloorPlanExhibitionUrl = @"http://backoffice.conference.example/api/Exhibitor/GetMap";
        public const string FloorPlanRoomUrl = @"http://backoffice.conference.example/api/Room/GetMap";
        public const string FloorPlanGVExhibition = @"http://backoffice.conference.example/api/GVExhibitor/GetMap";
        public const string PicturesRessourcesUrl = @"https://storage.conference.example/floorplan/";

        /// <summary>
        /// FirstDay and LastDay equal the first and last entries of SessionDays. PreFirstDay and
        /// PreLastDay equal those of PreSessionDays. The lists and these pairs must be edited
        /// together.
        /// </summary>
        public const int FirstDay = 23;
        public const int LastDay = 27;

        public const int PreFirstDay = 21;
        public const int PreLastDay = 22;

        /// <summary>
        /// Readonly fixes only the reference. The list itself is a mutable List, so any caller can
        /// add or remove days, and every other reader sees the change.
        /// </summary>
        public static readonly IList<int> SessionDays = new List<int>()
        {
            23, 24, 25, 26, 27
        };
        public const string ConferenceName = "AIDS 2018";
        public static readonly IList<int> PreSessionDays = new List<int>()
        {
            21, 22
        };
        public const string ConferenceLocation = "Amsterdam, Netherlands";
        public const string Title = "  <strong>AIDS 2018</strong>";
        public const string SubTitle = "  Amsterdam, Netherlands";
        public const string GoogleSenderId = "<google-sender-id>";

        /// <summary>
        /// Service Bus connection string whose shared access policy name is a listen policy. It is
        /// paired with AzureHubPath below.
        /// </summary>
        public const string AzureConnectionString = "Endpoint=sb://<service-bus-namespace>.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<shared-access-key>";
        public const string AzureHubPath = "<notification-hub-path>";
        /// <summary>
        /// Because this is a const false, any check on it is fixed at build time. Switching it
        /// means rebuilding the referencing code.
        /// </summary>
        public const bool isAppClosed = false;




        /// <summary>
        /// Has five entries in the same order as SessionDays, so index i describes SessionDays[i].
        /// PreSessionDaysDescription pairs with PreSessionDays the same way.
        /// </summary>
        public static readonly IList<string> SessionDaysDescription = new List<string>()
        {
            "23 July 2018",
            "24 July 2018",
            "25 July 2018",
            "26 July 2018",
            "27 July 2018"
        };
        public static readonly IList<string> PreSessionDaysDescription = new List<string>()
        {
            "21 July 2018",
            "22 July 2018"
        };

         public const string AccountGA = "<google-analytics-account>";
        
    }

}
