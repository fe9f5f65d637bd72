using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Represents a modifier for the output of the hearing system. 
    /// </summary>
    public sealed class RelativeOutputModifier : ConnectedRelayModifierBase<IVolumeRelay>, IRelativeOutputModifier
    {
        /// <summary>
        /// Shared null object; it is built by the private constructor, so it holds no relay and no
        /// side descriptor.
        /// </summary>
        private static readonly IRelativeOutputModifier NullInstanceBackingValue = new RelativeOutputModifier();
        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;

        /// <summary>
        /// Constructor for Volume type modifiers
        /// </summary>
        /// <param name="actionSideDescriptor">Defines the ExecutionActionSide and the Side for which to increase the volume.</param>
        /// <param name="volumeRelay">The volume relay.</param>
        public RelativeOutputModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IVolumeRelay volumeRelay)
            :base(volumeRelay)
        {
            // The descriptor is kept only for its ExecutionActionSide, which every volume request
            // sends to the relay.
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
        }

        /// <summary>
        /// Instantiates a new instance of the <see cref="RelativeOutputModifier"/> type with the <see cref="NullObject{T}"/> object pattern.
        /// </summary>
        private RelativeOutputModifier()
            
        {
        }

        /// <summary>
        /// Increases the volume.
        /// </summary>
        /// <returns>A Task.</returns>
        [NotNull]
        public async Task IncreaseVolumeAsync()
        {
            // On an unavailable modifier the call completes without reaching the relay or raising
            // an update.
            if (IsAvailable)
            {
                await ChangeVolume(VolumeDirection.Increase);
            }
        }

        /// <summary>
        /// Decreases the volume.
        /// </summary>
        /// <returns>A Task.</returns>
        [NotNull]
        public async Task DecreaseVolumeAsync()
        {
            // Same availability rule as increasing: nothing is sent while IsAvailable is false.
            if (IsAvailable)
            {
                await ChangeVolume(VolumeDirection.Decrease);
            }
        }

        /// <summary>
        /// Provides a static null-instance of <see cref="IRelativeOutputModifier"/>.
        /// </summary>
        public static IRelativeOutputModifier NullInstance
        {
            get
            {
                return NullInstanceBackingValue;
            }
        }

        /// <summary>
        /// Changes the volume.
        /// </summary>
        /// <param name="volumeDirection">The volume direction <see cref="VolumeDirection"/>.</param>
        /// <returns><see cref="Task"/></returns>
        [NotNull]
        private async Task ChangeVolume(VolumeDirection volumeDirection)
        {
            try
            {
                // The direction and the execution side travel together, so a one-sided modifier
                // changes only its own side.
                await Relay.ChangeVolumeAsync(volumeDirection, _actionSideDescriptor.ExecutionActionSide);

                // Listeners are told only after the relay call returns; a relay failure skips this
                // notification.
                NotifyModifierUpdated();
            }
            catch (RelayException relayException)
            {
                // Relay errors are logged and swallowed, so callers never see them; other
                // exception types still propagate.
                LogService.Log(this, LogSeverity.Error, "Error while sending ChangeVolume request: {0}", relayException, "ChangeVolume");
            } 
        }
    }
}
