/*
 * Relay that reports volume changes as a direction rather than as an absolute level.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface IVolumeNotificationRelay : IRelay
    {
        event EventHandler<EventArgs<VolumeDirection>> VolumeChanged;
    }
}
