/*
 * Defines a sealed exception for connection errors. Its three constructors only pass the message
 * and inner exception on to the base Exception.
 */
using System;


namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public sealed class ConnectionException : Exception
    {
        #region Constructors

        public ConnectionException()
        {
        }


        public ConnectionException(string message)
            : base(message)
        {
        }


        public ConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
