/*
 * Plain data holder linking a user and a session to an abstract.
 */
using System;

namespace JALDANIA.Mobile.Core
{
    public class Bookmarks
    {
        public String Id { set; get; }
        public int UserId { set; get; }
        public int SessionId { set; get; }
        public int AbstractId { set; get; }
    }
}
