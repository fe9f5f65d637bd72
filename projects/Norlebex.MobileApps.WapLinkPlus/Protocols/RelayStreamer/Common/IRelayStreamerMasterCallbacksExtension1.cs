namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common
{
    using System;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;

    /// <summary>
    /// Interface to the master side of RelayStreamer protocol for callbacks - version 1.
    /// </summary>
    public interface IRelayStreamerMasterCallbacksExtension1
    {
        /// <summary>
        /// Event that is informed when action from remote control locking button occurred.
        /// </summary>
        event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;
    }
}
