using System;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    /// <summary>
    /// The state of the phone's Bluetooth; StateUpdated is raised when it may have changed.
    /// </summary>
    public interface IConnectivityMonitor
    {
        event EventHandler<EventArgs<ConnectivityState>> StateUpdated;

        ConnectivityState ConnectivityState { get; }
    }

    /// <summary>
    /// Unavailable, Connected and Disconnected are the names the Android monitors use for the same states.
    /// </summary>
    public enum ConnectivityState
    {
        Unsupported,
        Disabled,
        Enabled,
        Unavailable = Unsupported,
        Disconnected = Disabled,
        Connected = Enabled
    }
}
