/*
 * Demo relay for the two CROS mute actions. MuteHiAsync and MuteCrosAsync each log the simulated
 * call under their own member name and return an already completed task. Neither contacts the
 * device nor changes the connection state.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    public sealed class CrosMuteRelay : RelayBase, ICrosMuteRelay
    {
        public CrosMuteRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }

        public Task MuteHiAsync()
        {
            this.LogDemoAction();
            return CompletedTaskFactory.CreateCompletedTask();
        }

        public Task MuteCrosAsync()
        {
            this.LogDemoAction();
            return CompletedTaskFactory.CreateCompletedTask();
        }
    }
}
