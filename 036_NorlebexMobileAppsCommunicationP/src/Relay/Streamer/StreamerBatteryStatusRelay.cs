using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;
using Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    /// <summary>
    /// Accessory BatteryStatus Provider Implementation
    /// </summary>
    public sealed class StreamerBatteryStatusRelay : SingleProtocolRelayBase<IRelayStreamerMaster2>, IStreamerBatteryStatusRelay
    {
        /// <summary>
        /// The constructor of the StreamerBatteryStatusRelay Class
        /// </summary>
        public StreamerBatteryStatusRelay(IProtocolProvider<IRelayStreamerMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        /// <summary>
        /// Gets the lowest possible battery percentage that can be reported by this Streamer.
        /// </summary>
        public int BatteryLevelMinimum
        {
            // 0 is the lower end of the reported scale; callers that show a percentage should
            // scale against this bound and BatteryLevelMaximum, not assume 0 to 100.
            get { return 0; }
        }
        /// <summary>
        /// Gets the highest possible battery percentage that can be reported by this Streamer.
        /// </summary>
        public int BatteryLevelMaximum
        {
            // The scale tops out at 10 despite the word percentage in the summary, so a raw
            // reading of 10 means full; treating it as 10 percent would misreport a full battery.
            get { return 10; }
        }

        /// <summary>
        /// Retreives the current battery status
        /// </summary>
        /// <returns>The current battery status</returns>
        /// <exception cref="InvalidOperationException">if not connected.</exception>
        /// <exception cref="RelayException">if the communication channel can not be provided.</exception>
        public async Task<BatteryStatus> GetBatteryStatusAsync()
        {
            // Checked before any protocol call so a disconnected streamer fails with
            // InvalidOperationException instead of a RelayException.
            EnsureIsConnected();

            try
            {
                var value = await Protocol.GetBatteryStatusAsync();
                return value.ToBatteryStatus();
            }
            catch (WapLinkPlusException e)
            {
                // Only WapLinkPlusException is wrapped; callers see protocol failures as
                // RelayException with the original kept as the inner exception, while other
                // exceptions pass through unchanged.
                throw new RelayException("Error while sending request.", e);
            }
        }
    }
}
