using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
    /// <summary>
    /// Defines an interface that manages the notification of the toggle program.
    /// </summary>
    public interface IUserActionToggleProgramNotificationRelay : IRelay
    {
        /// <summary> 
        /// Toggle Program changed event.
        /// </summary>
        event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary> 
        /// Notifying the Toggle Program changed event.
        /// </summary>
        event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;

    }
}
