/*
 * Event data carrying one DeviceEndPoint, the device a discovery reports, fixed at construction.
 */
using System;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    public sealed class DiscoveryEventArgs : EventArgs
    {
        public DiscoveryEventArgs(DeviceEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public DeviceEndPoint EndPoint { get; }
    }
}
