/*
 * Base for every relay: a current RelayStatus plus an event that carries each new status.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;


namespace Norlebex.MobileApps.CommunicationProvider
{
    public interface IRelay
    {
        RelayStatus Status { get; }


        event EventHandler<EventArgs<RelayStatus>> StatusChanged;
    }
}
