/*
 * Holds two fixed connection timings as read-only static properties: a 500 ms pause after a failed
 * connect attempt, and a 5 second reconnection timeout.
 */
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public static class ConnectionParameters
    {
        public static TimeSpan DelayAfterConnectionFailure
        {
            get { return _connectFailedRetryConnectInterval; }
        }

        public static TimeSpan ReconnectionTimeout
        {
            get { return _reconnectionTimeout; }
        }

        static readonly TimeSpan _connectFailedRetryConnectInterval = TimeSpan.FromMilliseconds(500);
        static readonly TimeSpan _reconnectionTimeout = TimeSpan.FromSeconds(5);
    }
}
