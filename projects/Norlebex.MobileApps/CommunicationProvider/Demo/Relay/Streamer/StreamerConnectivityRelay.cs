using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Logging;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Streamer
{
    /// <summary>
    /// Implementation of <see cref="IStreamerConnectivityRelay"/>.
    /// </summary>
    public sealed class StreamerConnectivityRelay : RelayBase, IStreamerConnectivityRelay
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConnectivityRelay"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public StreamerConnectivityRelay(IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Nothing to do here
        }

        #endregion

        #region IStreamerConnectivityRelay members

        /// <see cref="IStreamerConnectivityRelay.IsNeckloopPluggedInAsync"/>
        public Task<bool> IsNeckloopPluggedInAsync()
        {
            // Only the call is logged; this demo stub always reports the neckloop as plugged in,
            // whatever the device connection's state.
            this.LogDemoAction();

            // The task is already complete, so awaiting callers continue synchronously with no
            // real device round trip.
            return CompletedTaskFactory.CreateCompletedTask(true);
        }

        /// <see cref="IStreamerConnectivityRelay.SendBeepAsync"/>
        public Task SendBeepAsync(ActionSide side)
        {
            // The requested side is passed to the log so demo output shows which ear the beep was
            // meant for.
            this.LogDemoAction(side);

            // Nothing is sent; the returned task is already complete.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion
    }
}
