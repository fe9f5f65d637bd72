/*
 * Demo relay for CROS balance that hands the device connection to RelayBase. On
 * SetBalancePositionAsync it only logs the call and returns a completed task.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    public sealed class CrosBalanceRelay : RelayBase, ICrosBalanceRelay
    {
        public CrosBalanceRelay(IDeviceConnection deviceConnection) : base(deviceConnection)
        {
        }

        /// <summary>
        /// balancePosition is neither range-checked nor stored, so every byte value from 0 to 255
        /// completes the same way.
        /// </summary>
        public Task SetBalancePositionAsync(byte balancePosition)
        {
            this.LogDemoAction();
            return CompletedTaskFactory.CreateCompletedTask();
        }
    }
}
