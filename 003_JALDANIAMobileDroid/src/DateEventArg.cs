/*
 * Event arguments carrying a single integer day to event handlers.
 */
using System;

namespace JALDANIA.Mobile.Droid
{
    public class DateEventArg : EventArgs
    {
        public int day
        {
            set;
            get;
        }
    }
}
