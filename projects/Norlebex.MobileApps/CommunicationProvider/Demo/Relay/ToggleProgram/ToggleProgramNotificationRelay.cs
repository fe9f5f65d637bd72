/*
 * Demo relay that exposes two events to subscribers: ToggleProgramChanged, carrying a change
 * descriptor, and ToggleProgramMovedToNext, carrying the ActionSide involved. Its constructor only
 * passes the device connection to RelayBase.
 */
using System;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.ToggleProgram
{
    public sealed class ToggleProgramNotificationRelay : RelayBase, IToggleProgramNotificationRelay
    {
        public event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

        public event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

        public ToggleProgramNotificationRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }
    }
}
