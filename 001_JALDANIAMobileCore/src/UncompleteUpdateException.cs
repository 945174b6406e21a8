/*
 * Exception for a failed database setup, wrapping the original cause.
 */
using System;

namespace JALDANIA.Mobile.Core
{
    public class UncompleteUpdateException : Exception
    {

         public UncompleteUpdateException(string msg, Exception ex):base(msg, ex) {}
    }
}
