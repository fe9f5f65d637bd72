/*
 * Exceptions for web operations: a base type taking a message and an optional inner exception, and
 * two sealed subtypes for an unavailable network and a failed deserialization. Catching
 * WebException also catches both subtypes.
 */
using System;

namespace Norlebex.MobileApps.Web.Exceptions
{
    public class WebException : Exception
    {
        public WebException(string message)
            : base(message)
        {
        }

        public WebException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public sealed class NetworkUnavailableException : WebException
    {
        public NetworkUnavailableException(string message)
            : base(message)
        {
        }
    }

    public sealed class WebDeserializationException : WebException
    {
        public WebDeserializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
