/*
 * Reads the battery status of a streamer accessory over its relay protocol and turns it into the
 * app's BatteryStatus model. It reports a fixed battery level range of 0 to 10. Protocol errors
 * come back to callers as relay errors.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.WapLinkPlus;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayStreamer.RelayStreamer2;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Streamer
{
    public sealed class StreamerBatteryStatusRelay : SingleProtocolRelayBase<IRelayStreamerMaster2>,
                                                  IStreamerBatteryStatusRelay
    {
        public StreamerBatteryStatusRelay(IProtocolProvider<IRelayStreamerMaster2> protocolProvider)
            : base(protocolProvider)
        {
        }

        /// <summary>
        /// Lower end of the fixed 0 to 10 battery level scale; it is constant and not read from the
        /// device.
        /// </summary>
        public int BatteryLevelMinimum
        {
            get { return 0; }
        }

        public int BatteryLevelMaximum
        {
            get { return 10; }
        }

        public async Task<BatteryStatus> GetBatteryStatusAsync()
        {
            // Runs before Protocol is touched, so a request is only sent once the base class's
            // connection check has passed.
            EnsureIsConnected();

            try
            {
                return (await Protocol.GetBatteryStatusAsync()).ToBatteryStatus();
            }
            catch (WapLinkPlusException ex)
            {
                // Only WapLinkPlusException is wrapped, with the original kept as the inner
                // exception; any other exception type passes through unchanged.
                throw new RelayException("Error while sending request.", ex);
            }
        }
    }
}
