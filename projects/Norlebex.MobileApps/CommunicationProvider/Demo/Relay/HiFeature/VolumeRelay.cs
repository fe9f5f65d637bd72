using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    /// <summary>
    /// Implementation of <see cref="IVolumeRelay"/>.
    /// </summary>
    public sealed class VolumeRelay : RelayBase, IVolumeRelay
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeRelay"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public VolumeRelay(IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Nothing to do here
        }

        #endregion

        #region IVolumeRelay members

        /// <see cref="IVolumeRelay.ChangeVolumeAsync"/>
        public Task ChangeVolumeAsync(VolumeDirection direction, ActionSide side = ActionSide.Both)
        {
            // Only the side is logged; the direction is ignored and nothing is changed.
            this.LogDemoAction(side);

            // Completes at once, so the UI sees the change as accepted.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        /// <see cref="IVolumeRelay.SetVolumeAsync"/>
        public Task SetVolumeAsync(sbyte volume, ActionSide side = ActionSide.Both)
        {
            // The requested volume is neither range-checked nor stored.
            this.LogDemoAction(side);

            // Returns an already completed task; no device state is kept.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion
    }
}
