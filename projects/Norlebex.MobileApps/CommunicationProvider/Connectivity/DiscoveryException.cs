/*
 * Defines an exception for device discovery errors. Its three constructors pass the message and
 * inner exception to Exception, and unlike ConnectionException it is not sealed.
 */
using System;


namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public class DiscoveryException : Exception
    {
        #region Constructors

        public DiscoveryException()
        {
        }


        public DiscoveryException(string message)
            : base(message)
        {
        }


        public DiscoveryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
