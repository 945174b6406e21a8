/*
 * Builds HTML share texts for a session, an abstract or a bookmark itinerary, and returns them
 * converted to styled text with Html.FromHtml. The session and itinerary texts pull room names,
 * session types, presentations and abstracts from the client data context and AbstractManager as
 * they go. A separate method posts a fixed test message through the Facebook client
 * asynchronously.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using Console = System.Console;

namespace JALDANIA.Mobile.Droid
{
    public class SharingBuilder
    {
        /// <summary>
        /// Passed to FacebookClient as its access token.
        /// </summary>
        private const string FbAppId = "<FACEBOOK_APP_ID>|<FACEBOOK_APP_SECRET>";

        public SharingBuilder()
        {
        }

        public Java.Lang.ICharSequence formatSessionEmailBodyText(ClientSession session)
        {
            string text = "I would like to share the content of this session from Harbor Summit with you.<br><br>";

            text += "<strong>" + session.Title + "</strong><br><br>";
            // Each lookup result is used directly, so the session's type and room must exist in
            // the data context.
            text += ClientDataContext.Instance.getSessionTypeById(session.TypeId).Description + "<br><br>";
            text += "" + string.Format("{0:dd/MM/yyyy}", session.Date) + " " + string.Format("{0:HH:mm}", session.StartTime) + " - " + string.Format("{0:HH:mm}", session.EndTime) + "<br><br>";
            text += ClientDataContext.Instance.getRoomById(session.RoomId).Name + "<br><br>";

            IList<ClientPresentation> presentations = ClientDataContext.Instance.getPresentationsBySessionId(session.SessionId);
            foreach (ClientPresentation presentation in presentations)
            {
                // A presentation linked to an abstract number takes its title and authors from
                // that abstract; one with PresAbsno 0 uses its own fields.
                if (presentation.PresAbsno != 0)
                {
                    ClientAbstract abstrct = AbstractManager.GetAbstractByAbsno(presentation.PresAbsno);
                    text += "<strong>" + abstrct.Title + "</strong><br>";
                    text += abstrct.Authors + "<br><br>";
                }
                else
                {
                    text += "<strong>" + presentation.Title + "</strong><br>";
                    text += presentation.Authors + "<br><br>";
                }
            }
            text += "<br>Sent from my Harbor Summit mobile app";

            // FromHtml turns the <strong> and <br> markup into bold spans and line breaks.
            return Android.Text.Html.FromHtml(text);
        }

        public Java.Lang.ICharSequence formatAbstractEmailBodyText(ClientAbstract abstrct)
        {
            string text = "I would like to share this abstract from Harbor Summit with you.";
            text += "<br><br><strong>" + abstrct.Title + "</strong><br><br>";
            // The abstract body is inserted as HTML, so any markup it holds is rendered too.
            text += abstrct.Body + "<br><br>";
            text += abstrct.Authors + "<br><br>";
            text += "Sent from my Harbor Summit mobile app";
            return Android.Text.Html.FromHtml(text);
        }

        public Java.Lang.ICharSequence formatMyItinerary(IList<Bookmarks> books)
        {
            string text = "I would like to share my itinerary for Harbor Summit";
            IList<ClientAbstract> abstracts = new List<ClientAbstract>();
            IList<ClientSession> sessions = new List<ClientSession>();

            IList<ClientExhibitor> myExhibitors = new List<ClientExhibitor>();
            IList<ClientGVExhibitor> myGVExhibitors = new List<ClientGVExhibitor>();

            // A bookmark with AbstractId 0 counts as a session bookmark; any other counts as an
            // abstract bookmark, whatever its SessionId.
            foreach (Bookmarks b in books)
            {
                if (b.AbstractId == 0)
                {
                    sessions.Add(ClientDataContext.Instance.getSessionById(b.SessionId));
                }
                else
                {
                    abstracts.Add(ClientDataContext.Instance.getAbstractById(b.AbstractId));
                }
            }

            // Sessions are always listed before abstracts, and each group keeps bookmark order.
            text += "<br><br>My selected sessions:";

            foreach (ClientSession session in sessions)
            {
                text += "<br><br><strong>" + session.Title + "</strong><br>";
                text += "Venue: " + ClientDataContext.Instance.getRoomById(session.RoomId).Name + "<br>";
                text += "Time: " + string.Format("{0:dd/MM/yyyy}", session.Date) + ", " + string.Format("{0:HH:mm}", session.StartTime) + " - " + string.Format("{0:HH:mm}", session.EndTime);
            }

            text += "<br><br>My selected abtracts:<br><br>";

            foreach (ClientAbstract a in abstracts)
            {
                // ProgramNumber starts the entry, and the title follows on the next line.
                text += a.ProgramNumber;
                text += "<br><strong>" + a.Title + "</strong><br>";
                text += "Presented by: " + a.Presenter + "<br><br>";
            }

            text += "Sent from my Harbor Summit mobile app";

            return Android.Text.Html.FromHtml(text);
        }

        public void ShareToFacebook()
        {
            var client = new FacebookClient(FbAppId);
            var msg = "test facebook";
            // Returns before the post finishes; the continuation writes to the console only on
            // success, and a faulted task produces no output.
            client.PostTaskAsync("User_ID", new { message = msg }).ContinueWith(t =>
            {
                if (!t.IsFaulted)
                {
                    Console.WriteLine("Great, your message has been posted to your wall!");
                }
            });
        }
    }
}
