/*
 * Sealed exception type whose three constructors pass an optional message and inner exception
 * straight to Exception.
 */
using System;

namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    public sealed class WapLinkPlusCommunicationException : Exception
    {
        public WapLinkPlusCommunicationException()
        {
        }

        public WapLinkPlusCommunicationException(string message) : base(message)
        {
        }

        /// <summary>
        /// The wrapped cause stays reachable through InnerException.
        /// </summary>
        public WapLinkPlusCommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
