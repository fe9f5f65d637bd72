using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayStreamer_2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2
{
	/// <summary>
	/// Wrapper for <see cref="IRelayStreamer_2MasterCallbacks"/>.
	/// </summary>
	internal sealed class RelayStreamerMaster2Callbacks : IRelayStreamerMaster2Callbacks
	{
        /// <summary>
        /// Triggered when a Key action is occurred.
        /// </summary>
        public event EventHandler<EventArgs<RelayStreamer.Types.KeyAction>> KeyActionOccurred;
        /// <summary>
        /// Triggered when a battery changed.
        /// </summary>
        public event EventHandler<EventArgs<RelayStreamer.Types.BatteryStatus>> BatteryChanged;
        
		/// <summary>
		/// Event on KeyAction notification.
		/// </summary>
		/// <param name="sender">Sender</param>  
		/// <param name="msg">Message</param>  
		public void KeysActionInd(IRelayStreamer_2Master sender, KeysActionInd msg)
		{
            // The raw wire value is logged before conversion, so an action that later maps to
            // Unknown still shows its original value in the log.
            LogService.Log(this, LogSeverity.Info, "Received Key Action Notification: {0}", msg.keyAction);
            // An unrecognised wire action is delivered as KeyAction.Unknown rather than throwing,
            // so subscribers must expect Unknown.
            KeyActionOccurred.Notify(this, new EventArgs<RelayStreamer.Types.KeyAction>(msg.keyAction.FromWap()));
		}

	    /// <summary>
	    /// Processes a battery changed message.
	    /// </summary>
	    /// <param name="sender">Sender</param>  
	    /// <param name="msg">Message</param>  
	    public void BatteryChangedInd(IRelayStreamer_2Master sender, BatteryChangedInd msg)
	    {
	        LogService.Log(this, LogSeverity.Info, "Received Key Action Notification: BatteryLevel {0} and BatteryState {1}", msg.batteryLevel, msg.batteryState);
	        // Only the battery state is mapped; the level is passed through as received. An
	        // unrecognised state arrives as BatteryState.Unknown.
	        BatteryChanged.Notify(this, new EventArgs<RelayStreamer.Types.BatteryStatus>(new RelayStreamer.Types.BatteryStatus(msg.batteryState.FromWap(), msg.batteryLevel)));
	    }
	}
}
