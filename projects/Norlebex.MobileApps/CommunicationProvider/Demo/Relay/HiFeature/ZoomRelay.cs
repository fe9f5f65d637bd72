using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Fitting;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    /// <summary>
    /// Implementation of <see cref="IZoomRelay"/>.
    /// </summary>
    public sealed class ZoomRelay : RelayBase, IZoomRelay
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomRelay"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public ZoomRelay(IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Nothing to do here
        }

        #endregion

        #region IZoomRelay members

        /// <see cref="IZoomRelay.SetZoomPositionAsync"/>
        public Task SetZoomPositionAsync(ZoomPosition zoomPosition)
        {
            // The zoom position is not logged and no state is kept.
            this.LogDemoAction();

            // Completes at once, with no device interaction.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion
    }
}
