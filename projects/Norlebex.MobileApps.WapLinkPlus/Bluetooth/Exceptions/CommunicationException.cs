/*
 * Exception for failed communication with a Bluetooth device; it can be built from a message alone
 * or from a message plus the exception that caused it.
 */
using System;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Exceptions
{
    /// <summary>
    /// Communication with a Bluetooth device failed.
    /// </summary>
    public class CommunicationException : Exception
    {
        public CommunicationException(string message) : base(message)
        {
        }

        public CommunicationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
