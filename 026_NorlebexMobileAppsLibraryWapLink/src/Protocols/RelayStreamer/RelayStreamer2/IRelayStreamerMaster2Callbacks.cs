using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    /// <summary>
    /// Defines an interface for the callback functions for the ais streamer module.
    /// </summary>
    public interface IRelayStreamerMaster2Callbacks : IRelayStreamerMasterCallbacksExtension1, IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Occurs when the battery state changed.
        /// </summary>
        event EventHandler<EventArgs<BatteryStatus>> BatteryChanged;
    }
}
