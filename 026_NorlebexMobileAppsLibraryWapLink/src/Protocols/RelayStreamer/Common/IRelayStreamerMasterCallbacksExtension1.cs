using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common
{
    /// <summary>
    /// Specifies the extension to reveive streamer specific events.
    /// </summary>
    public interface IRelayStreamerMasterCallbacksExtension1
    {
        /// <summary>
        /// Occurs when a key action has occured.
        /// </summary>
        event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;
    }
}
