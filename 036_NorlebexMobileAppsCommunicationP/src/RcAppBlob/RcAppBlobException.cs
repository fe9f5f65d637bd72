/*
 * Exception for RcAppBlob errors; its constructors only forward an optional message and inner
 * exception to Exception.
 */
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    public class RcAppBlobException : Exception
    {
        public RcAppBlobException()
        {
        }

        public RcAppBlobException(string message)
            : base(message)
        {
        }

        public RcAppBlobException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
