/*
 * Holds two fixed timings as read-only properties: a 500 millisecond pause after a failed
 * connection attempt and a 5 second reconnection timeout, both created once when the type is first
 * used.
 */
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public static class ConnectionParameters
    {
        private static readonly TimeSpan _connectFailedRetryConnectInterval = TimeSpan.FromMilliseconds(500);
        private static readonly TimeSpan _reconnectionTimeout = TimeSpan.FromSeconds(5);
        
        public static TimeSpan DelayAfterConnectionFailure
        {
            get { return _connectFailedRetryConnectInterval; }
        }

        public static TimeSpan ReconnectionTimeout
        {
            get { return _reconnectionTimeout; }
        }
        
    }
}
