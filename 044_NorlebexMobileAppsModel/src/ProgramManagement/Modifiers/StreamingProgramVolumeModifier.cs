/*
 * Raises or lowers a stream's volume through the user-action control relay, but only while the
 * modifier is available. Availability requires the base relay check and a stored stream capability
 * of AisControl. That capability is set in the constructor and then changed through Update, and
 * both the constructor and Update recompute availability, as does every relay status change. The
 * two Try methods report failure as false instead of throwing when the modifier is unavailable or
 * the relay raises a RelayException.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class StreamingProgramVolumeModifier : ConnectedRelayModifierBase
        <IUserActionStreamingProgramControlRelay>, IStreamingProgramVolumeModifier, IStreamingProgramVolumeModifierInternal
    {
        private static readonly StreamingProgramVolumeModifier NullInstanceBackingField;
        private readonly IStreamDescriptor _streamDescriptor;
        /// <summary>
        /// The only input this class adds to availability; callers change it through Update.
        /// </summary>
        private StreamCapabilities _currentStreamCapabilities;

        static StreamingProgramVolumeModifier()
        {
            NullInstanceBackingField = new StreamingProgramVolumeModifier();
        }

        [UsedImplicitly]
        private StreamingProgramVolumeModifier()
        {
            // The null instance starts with Other, which fails the AisControl check in
            // IsVolumeControlSupported.
            _currentStreamCapabilities = StreamCapabilities.Other;
        }

        public StreamingProgramVolumeModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
            IUserActionStreamingProgramControlRelay streamingProgramControlRelay, IStreamDescriptor streamDescriptor)
            : base(streamingProgramControlRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));

            _streamDescriptor = Guard.ArgumentNotNull(streamDescriptor, nameof(streamDescriptor));
            // The capability passes through Guard.ArgumentIsDefined before it is stored, so only a
            // defined enum value is kept.
            _currentStreamCapabilities = Guard.ArgumentIsDefined(streamDescriptor.Capabilities, nameof(streamDescriptor.Capabilities));

            // Computed right away so IsAvailable matches the initial capability and relay state
            // before any status change happens.
            UpdateIsAvailable();
        }

        public static IStreamingProgramVolumeModifier NullInstance => NullInstanceBackingField;

        public IStreamDescriptor StreamDescriptor => _streamDescriptor;

        public async Task<bool> TryAdjustVolumeDown()
        {
            // An unavailable modifier returns false without calling the relay.
            if (!IsAvailable)
            {
                return false;
            }

            try
            {
                await Relay.ChangeVolumeAsync(VolumeDirection.Down);
                return true;
            }
            catch (RelayException ex)
            {
                LogService.Log(this, LogSeverity.Warning,
                    "Failed to changed volume down for current AIS: '{0}'.", ex);
                return false;
            }
        }

        public async Task<bool> TryAdjustVolumeUp()
        {
            if (!IsAvailable)
            {
                return false;
            }

            try
            {
                await Relay.ChangeVolumeAsync(VolumeDirection.Up);
                return true;
            }
            catch (RelayException ex)
            {
                LogService.Log(this, LogSeverity.Warning,
                    "Failed to changed volume up for current AIS '{0}'.", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the capability actually changed. For example, with Other stored,
        /// Update(AisControl) stores it, recomputes availability and returns true, and a second
        /// Update(AisControl) returns false without recomputing.
        /// </summary>
        public bool Update(StreamCapabilities streamCapabilities)
        {
            // The null instance never changes, so every update to it is refused.
            if (IsNullInstance
            ||  streamCapabilities == _currentStreamCapabilities)
            {
                return false;
            }

            _currentStreamCapabilities = streamCapabilities;

            UpdateIsAvailable();

            return true;
        }

        /// <summary>
        /// The sender and the new status are not read; availability is simply recomputed from the
        /// base check and the stored capability.
        /// </summary>
        protected override void OnRelayStatusChanged(object sender, RelayStatus relayStatus)
        {
            UpdateIsAvailable();
        }

        protected override bool GetIsAvailable()
        {
            // Both conditions must hold. A connected relay on a stream whose capability is not
            // AisControl still gives false.
            return base.GetIsAvailable() && IsVolumeControlSupported();
        }

        private bool IsVolumeControlSupported()
        {
            return _currentStreamCapabilities == StreamCapabilities.AisControl;
        }
    }
}
