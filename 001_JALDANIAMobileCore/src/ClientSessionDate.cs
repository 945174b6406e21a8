/*
 * Pairs a nullable day with its list of sessions; unlike the Client row types, it is not an
 * IClientEntity and has no SQLite key.
 */
using System;
using System.Collections.Generic;

namespace JALDANIA.Mobile.Core
{
    public class ClientSessionDate
    {
        public DateTime ? _day { get; set; }
        public IList<ClientSession> _sessions { get; set; }

        public ClientSessionDate(DateTime ? day, IList<ClientSession> sessions)
        {
            _day = day;
            _sessions = sessions;
        }
    }
}
