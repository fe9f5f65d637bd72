using System;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle
{
    /// <summary>
    /// Contains all user actions for toggle program management.
    /// </summary>
    public interface IUserActionToggleProgramNotificationRelay : IRelay
    {
        /// <summary>
        /// Raised when the active toggle program has changed. Passes the <see cref="IToggleProgramChangeDescriptor" /> as EventArgs.
        /// </summary>
        event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Raised when the toggle program switched back to the first program because the next program was the last one.
        /// </summary>
        event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;
    }
}
