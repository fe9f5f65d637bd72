/*
 * Raises or lowers the volume of a streaming program through a control relay, but only while the
 * modifier is available. Availability requires both the base relay condition and a stream
 * capability value equal to SupportsVolumeControl. Availability is recalculated whenever the relay
 * status changes or Update brings in new capabilities. A shared null instance, with no relay and
 * no streaming capabilities, stands in where no real modifier exists.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.CommunicationProvider;
    using Norlebex.MobileApps.CommunicationProvider.Relay;
    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Logging;
    using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.Common.Modifiers;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

    public sealed class StreamingProgramVolumeModifier : ConnectedRelayModifierBase<IUserActionStreamingProgramControlRelay>, IStreamingProgramVolumeModifier, IStreamingProgramVolumeModifierInternal
    {
        /// <summary>
        /// Built with the private constructor, so it has no relay or descriptor. Update refuses to
        /// change it.
        /// </summary>
        private static readonly StreamingProgramVolumeModifier NullInstanceBackingField = new StreamingProgramVolumeModifier();

        private readonly IStreamDescriptor _streamDescriptor;
        private StreamCapabilities _currentStreamCapabilities;

        private StreamingProgramVolumeModifier()
        {
            _currentStreamCapabilities = StreamCapabilities.NoStreamingCapabilities;
        }

        public StreamingProgramVolumeModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionStreamingProgramControlRelay streamingProgramControlRelay, IStreamDescriptor streamDescriptor)
            : base(streamingProgramControlRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            _streamDescriptor = Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
            // Availability starts from the descriptor's capabilities at construction, and later
            // capability changes arrive only through Update.
            _currentStreamCapabilities = Guard.ArgumentIsDefined(streamDescriptor.Capabilities, "Capabilities");

            // Called after the fields are set, so the first availability check sees the real
            // capabilities rather than the default.
            UpdateIsAvailable();
        }

        public static IStreamingProgramVolumeModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        /// <summary>
        /// Returns false without calling the relay when unavailable. A RelayException is logged and
        /// turned into false, while any other exception reaches the caller.
        /// </summary>
        public async Task<bool> TryAdjustVolumeDown()
        {
            if (!IsAvailable)
            {
                return false;
            }

            try
            {
                await Relay.ChangeVolumeAsync(VolumeDirection.Down);
                return true;
            }
            catch (RelayException relayException)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to changed volume down for current AIS: '{0}'.", relayException);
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
            catch (RelayException relayException)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to changed volume up for current AIS '{0}'.", relayException);
                return false;
            }
        }

        public IStreamDescriptor StreamDescriptor
        {
            get { return _streamDescriptor; }
        }

        /// <summary>
        /// Returns true only when the capabilities actually change, and only then is availability
        /// recalculated. An unchanged value, or any call on the null instance, returns false and
        /// leaves the state as it was.
        /// </summary>
        public bool Update(StreamCapabilities streamCapabilities)
        {
            if (IsNullInstance || streamCapabilities == _currentStreamCapabilities)
            {
                return false;
            }

            _currentStreamCapabilities = streamCapabilities;
            UpdateIsAvailable();
            return true;
        }

        protected override void OnRelayStatusChanged(object sender, RelayStatus relayStatus)
        {
            UpdateIsAvailable();
        }

        /// <summary>
        /// Both conditions must hold: a relay the base considers available and a stream that
        /// supports volume control.
        /// </summary>
        protected override bool GetIsAvailable()
        {
            return base.GetIsAvailable() && IsVolumeControlSupported();
        }

        private bool IsVolumeControlSupported()
        {
            // Uses equality with SupportsVolumeControl, so any other capability value, including
            // NoStreamingCapabilities, makes the modifier unavailable.
            return _currentStreamCapabilities == StreamCapabilities.SupportsVolumeControl;
        }
    }
}
