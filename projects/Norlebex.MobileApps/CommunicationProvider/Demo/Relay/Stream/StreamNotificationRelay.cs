/*
 * Demo relay that exposes the stream notification events. They cover sources added or removed,
 * each identified by a byte value, state and capability changes, streaming being enabled or
 * disabled, and the maximum number of Bluetooth devices being exceeded. Its constructor only
 * passes the device connection to RelayBase.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Stream
{
    public sealed class StreamNotificationRelay : RelayBase, IStreamNotificationRelay
    {
        public event EventHandler<EventArgs<byte>> StreamSourceAdded;

        public event EventHandler<EventArgs<byte>> StreamSourceRemoved;

        public event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

        public event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;

        public event EventHandler StreamingEnabled;

        public event EventHandler StreamingDisabled;

        public event EventHandler MaximumBluetoothDevicesExceeded;

        public StreamNotificationRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }
    }
}
