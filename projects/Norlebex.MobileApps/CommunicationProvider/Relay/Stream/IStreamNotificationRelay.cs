/*
 * Relay that reports several kinds of change. These are stream sources added or removed (by byte
 * identifier), state and capability changes (as descriptors), streaming being enabled or disabled,
 * and too many Bluetooth devices.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamNotificationRelay : IRelay
    {
        event EventHandler<EventArgs<byte>> StreamSourceAdded;


        event EventHandler<EventArgs<byte>> StreamSourceRemoved;


        event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;


        event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged;


        event EventHandler StreamingEnabled;


        event EventHandler StreamingDisabled;


        event EventHandler MaximumBluetoothDevicesExceeded;
    }
}
