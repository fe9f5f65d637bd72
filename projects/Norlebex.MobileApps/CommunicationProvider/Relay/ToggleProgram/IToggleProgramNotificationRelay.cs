/*
 * Relay that reports a program change with its id and side, or reports only the side when the
 * program moved to the next one.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram
{
    public interface IToggleProgramNotificationRelay : IRelay
    {
        event EventHandler<EventArgs<IToggleProgramChangeDescriptor>> ToggleProgramChanged;


        event EventHandler<EventArgs<ActionSide>> ToggleProgramMovedToNext;
    }
}
