/*
 * Handles key-action indications from the Relay Streamer master protocol. Each indication is
 * logged at debug level, and its WAP key action is converted to the library's KeyAction.
 * Subscribers to KeyActionOccurred then receive that converted value. RelayStreamerMasterEndPoint
 * creates one instance and returns it as the protocol's callbacks.
 */
using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Protocols.RelayStreamer;

using KeyAction = Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.Types.KeyAction;


namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer1
{
    /// <inheritdoc />
    /// <summary>
    ///     WAP Relay Streamer master callbacks.
    /// </summary>
    internal sealed class RelayStreamerMasterCallbacks : IRelayStreamerMasterCallbacks
    {
        #region IRelayStreamerMasterCallbacks Members

        #region Members
        /// <inheritdoc />
        /// <summary>
        ///     Called when a Key has been pressed.
        /// </summary>
        ///
        /// <param name="sender">The Relay Streamer protocol.</param>
        /// <param name="msg">The message received.</param>
        ///            
        public void KeysActionInd(Norlebex.Wap.Papi.Protocols.IRelayStreamerMaster sender, KeysActionInd msg)
        {
            // The log shows the raw WAP value, so codes that later become KeyAction.Unknown can
            // still be seen in the log.
            LogService.Log(this, LogSeverity.Debug, "Received Key Action Notification: {0}", msg.keyAction.ToString());
            // FromWap never throws; a WAP code outside the four mapped actions reaches subscribers
            // as KeyAction.Unknown. The sender passed on is this callbacks object, not the
            // protocol.
            KeyActionOccurred.Notify(this, new EventArgs<KeyAction>(msg.keyAction.FromWap()));
        }

        /// <summary>
        /// Carries only the library-side KeyAction, already converted, never the WAP enum.
        /// </summary>
        public event EventHandler<EventArgs<KeyAction>> KeyActionOccurred;

        #endregion

        #endregion
    }
}
