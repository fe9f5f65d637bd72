namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    using System;
    using Norlebex.MobileApps.Core.Common.Events;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Interface to the master side of RelayStreamer protocol callbacks - version 2.
    /// </summary>
    public interface IRelayStreamerMaster2Callbacks : IRelayStreamerMasterCallbacksExtension1, IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Event that is informed when battery status is changed on streamer.
        /// </summary>
        event EventHandler<EventArgs<BatteryStatus>> BatteryChanged;
    }
}
