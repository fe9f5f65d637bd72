/*
 * Receives key-action indications from the paired streamer through the protocol's master callback
 * interfaces. It logs each one, converts the protocol KeyAction into the app's KeyAction with
 * FromWap, and re-raises it as the KeyActionOccurred event.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer;
using StreamerTypes = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using WapRelayStreamer = Norlebex.Wap.Papi.Protocols.RelayStreamer;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    internal sealed class RelayStreamerMasterCallbacks :
        IRelayStreamerMasterCallbacks,
        IRelayStreamerMasterCallbacksExtension1
    {
        /// <summary>
        /// Raises notification of a <see cref="StreamerTypes.KeyAction"/> taking place on paired streamer.
        /// </summary>
        public void KeysActionInd(Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster sender, KeysActionInd msg)
        {
            LogService.Log(this, LogSeverity.Information,
                "Received Key Action Notification: {0}", msg.keyAction.ToString());

            // The conversion runs before notification, so subscribers only see app-level values,
            // and an unrecognized protocol action arrives as KeyAction.Unknown.
            KeyActionOccurred.Notify(this, new EventArgs<StreamerTypes.KeyAction>(msg.keyAction.FromWap()));
        }

        public event EventHandler<EventArgs<StreamerTypes.KeyAction>> KeyActionOccurred;
    }
}
