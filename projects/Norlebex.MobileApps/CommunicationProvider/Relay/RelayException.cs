/*
 * Defines an exception for relay errors. Its three constructors forward the message and inner
 * exception to Exception, and the class can be subclassed.
 */
using System;


namespace Norlebex.MobileApps.CommunicationProvider.Relay
{
    public class RelayException : Exception
    {
        #region Constructors

        public RelayException()
        {
        }


        public RelayException(string message)
            : base(message)
        {
        }


        public RelayException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
