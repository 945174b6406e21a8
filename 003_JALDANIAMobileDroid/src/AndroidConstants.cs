/*
 * Action names for local broadcast intents.
 */
namespace JALDANIA.Mobile.Droid
{
    public class AndroidConstants
    {

        public const string IntentReceivedXmppMessage = "ReceivedXmppMessage";
        public const string XmppRosterEnd = "XmppRosterEnd";
        /// <summary>
        /// Equals XmppRosterEnd; a filter for either matches both.
        /// </summary>
        public const string XmppPresenceReceived = XmppRosterEnd;



    }
}
