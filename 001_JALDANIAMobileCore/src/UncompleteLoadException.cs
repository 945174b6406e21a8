/*
 * Exception for a failed load step, keeping the original failure as the inner exception.
 */
using System;

namespace JALDANIA.Mobile.Core
{
    public class UncompleteLoadException : Exception
    {
         public UncompleteLoadException(string msg, Exception ex):base(msg, ex) {}
    }
}
