namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System;
    using System.Threading.Tasks;

    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Common.Modifiers;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

    /// <summary>
    /// Program modifier to control the relative output based on the relay operation mode with relative actions.
    /// </summary>
    /// <threadsafety instance="false" />
    public sealed class RelativeOutputModifier : ConnectedRelayModifierBase<IVolumeRelay>, IRelativeOutputModifier
    {
        #region Null Object Pattern

        private static readonly IRelativeOutputModifier NullInstanceBackingValue;

        static RelativeOutputModifier()
        {
            NullInstanceBackingValue = new RelativeOutputModifier();
        }

        /// <summary>
        /// Only used for the null instance, which has no relay and no action side descriptor.
        /// </summary>
        private RelativeOutputModifier()
        {
            // Do Nothing
        }

        #endregion

        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;

        /// <summary>
        /// Initializes a new instance of the RelativeOutputModifier class.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor</param>
        /// <param name="volumeRelay">The volume relay</param>
        public RelativeOutputModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IVolumeRelay volumeRelay)
            : base(volumeRelay)
        {
            this._actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
        }

        /// <summary>
        /// Requests to increase the volume - if the modifier is available.
        /// </summary>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        public async Task IncreaseVolumeAsync()
        {
            // When the modifier is not available the call completes without contacting the relay
            // or raising an update.
            if (this.IsAvailable)
            {
                await this.ChangeVolume(VolumeDirection.Increase);
            }
        }

        /// <summary>
        /// Requests to decrease the volume - if the modifier is available.
        /// </summary>
        /// <returns>
        /// A task representing the asynchronous operation.
        /// </returns>
        public async Task DecreaseVolumeAsync()
        {
            if (this.IsAvailable)
            {
                await this.ChangeVolume(VolumeDirection.Decrease);
            }
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        public static IRelativeOutputModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }

        #region Private Helper

        /// <summary>
        /// Sends one relative step towards the given direction on the side chosen by the descriptor
        /// at call time, so a changed descriptor is picked up on the next step.
        /// </summary>
        private async Task ChangeVolume(VolumeDirection volumeDirection)
        {
            try
            {
                // NotifyModifierUpdated only runs after the relay call succeeds; a RelayException
                // skips the notification and is only logged.
                await this.Relay.ChangeVolumeAsync(volumeDirection, this._actionSideDescriptor.ExecutionActionSide);
                this.NotifyModifierUpdated();
            }
            catch (RelayException e)
            {
                // Only RelayException is caught; any other exception reaches the caller of
                // IncreaseVolumeAsync or DecreaseVolumeAsync.
                LogService.Log(this, LogSeverity.Error, "Error while sending ChangeVolume request: {0}", e);
            }
        }

        #endregion
    }
}
