/*
 * Exception carrying a message and a cause; LoaderControler turns it into
 * UncompleteUpdateException.
 */
using System;

namespace JALDANIA.Mobile.Core
{
    public class WebServiceNotWorkingException : Exception
    {

        public WebServiceNotWorkingException(string msg, Exception ex) : base(msg, ex)
        {
        }
    }
}
