using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Core.Logging;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.HiFeature
{
    /// <summary>
    /// Implementation of <see cref="IMuteRelay"/>.
    /// </summary>
    public sealed class MuteRelay : RelayBase, IMuteRelay
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MuteRelay"/> class.
        /// </summary>
        /// <param name="deviceConnection">The device connection.</param>
        public MuteRelay(IDeviceConnection deviceConnection)
            : base(deviceConnection)
        {
            // Nothing to do here
        }

        #endregion

        #region IMuteRelay members

        /// <see cref="IMuteRelay.MuteMicAsync"/>
        public Task MuteMicAsync(bool enableMute, ActionSide side = ActionSide.Both)
        {
            // Only the side is logged; the mute flag is ignored and no device is touched.
            this.LogDemoAction(side);

            // The task is already complete, so callers see the mute succeed at once.
            return CompletedTaskFactory.CreateCompletedTask();
        }

        #endregion
    }
}
