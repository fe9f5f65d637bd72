/*
 * Demo relay that reports a fixed streamer battery reading on a scale from BatteryLevelMinimum, 0,
 * to BatteryLevelMaximum, 10. Only GetBatteryStatusAsync logs the simulated call; the bounds are
 * plain constants.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Streamer;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Streamer
{
    public sealed class StreamerBatteryStatusRelay : RelayBase, IStreamerBatteryStatusRelay
    {
        public StreamerBatteryStatusRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }

        /// <summary>
        /// Lower bound of the level scale. Callers can place a reading against it; for example, 10
        /// on the 0 to 10 scale is the top.
        /// </summary>
        public int BatteryLevelMinimum
        {
            get { return 0; }
        }

        public int BatteryLevelMaximum
        {
            get { return 10; }
        }

        public Task<BatteryStatus> GetBatteryStatusAsync()
        {
            this.LogDemoAction();
            // Always reports a full battery: the level is the maximum, 10, with the state
            // ChargingStreamerNotWorn. The call is logged before the completed task is returned.
            return CompletedTaskFactory.CreateCompletedTask(new BatteryStatus(BatteryState.ChargingStreamerNotWorn, BatteryLevelMaximum));
        }
    }
}
