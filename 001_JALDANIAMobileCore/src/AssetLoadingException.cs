/*
 * Exception that pairs a message with the exception that caused it.
 */
using System;

namespace JALDANIA.Mobile.Core
{
    public class AssetLoadingException : Exception
    {
         public AssetLoadingException(String msg, Exception ex):base(msg, ex) {}
    }
}
