/*
 * Receives key-action and battery indications from the RelayStreamer_2 master protocol, logs each
 * at debug level, converts its payload from the wire types with FromWap and raises it again as
 * KeyActionOccurred or BatteryChanged. The sender argument is not used: each event reports this
 * object as its source, so subscribers do not depend on the protocol instance.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols;
using static Norlebex.Wap.Papi.Protocols.RelayStreamer_2;
using KeyAction = Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
    internal sealed class RelayStreamerMaster2Callbacks : IRelayStreamer_2MasterCallbacks, IRelayStreamerMaster2Callbacks
    {
        #region Implementation of IRelayStreamerMaster2Callbacks

        public void KeysActionInd(IRelayStreamer_2Master sender, KeysActionInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Received Key Action Notification: {0}", msg.keyAction.ToString());

            // The wire key action is converted to the app-side KeyAction before notifying, so
            // subscribers never see the protocol's own enum.
            this.KeyActionOccurred.Notify(this, new EventArgs<KeyAction>(msg.keyAction.FromWap()));
        }

        public void BatteryChangedInd(IRelayStreamer_2Master sender, BatteryChangedInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Received Key Action Notification: BatteryLevel {0} and BatteryState {1}", msg.batteryLevel, msg.batteryState);

            // Only the battery state goes through FromWap; the level is passed into BatteryStatus
            // unchanged.
            this.BatteryChanged.Notify(this, new EventArgs<BatteryStatus>(new BatteryStatus(msg.batteryState.FromWap(), msg.batteryLevel)));
        }

        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;
        public event EventHandler<EventArgs<BatteryStatus>> BatteryChanged;

        #endregion Implementation of IRelayStreamerMaster2Callbacks
    }
}
