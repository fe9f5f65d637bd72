/*
 * Builds streaming program volume modifiers that pair an action-side descriptor with the
 * user-action streaming relay and a stream descriptor. A single-side modifier is built directly
 * from the given descriptor. A binaural one is built only when the left and right modifiers point
 * at compatible streams. Otherwise the base's null modifier is returned.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class StreamProgramVolumeModifierFactory
        : SingleProgramModifierFactoryBase<StreamingProgramVolumeModifier, IStreamingProgramVolumeModifier>
            , ISingleStreamDescriptorProgramModifierFactory<IStreamingProgramVolumeModifier>
    {
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;

        /// <summary>
        /// The shared null instance is handed to the base, which is what incompatible binaural
        /// pairs fall back to.
        /// </summary>
        public StreamProgramVolumeModifierFactory(IUserActionStreamingProgramControlRelay streamingProgramControlRelay)
            : base(StreamingProgramVolumeModifier.NullInstance)
        {
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramControlRelay, "streamingProgramControlRelay");
        }

        public IStreamingProgramVolumeModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            return CreateModifier(actionSideDescriptor, streamDescriptor);
        }

        /// <summary>
        /// Example: left and right with equal identifiers and capabilities give a new modifier
        /// bound to the left descriptor. If either value differs, the result is the null modifier,
        /// not an exception.
        /// </summary>
        protected override IStreamingProgramVolumeModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, StreamingProgramVolumeModifier left, StreamingProgramVolumeModifier right)
        {
            if (!AreStreamDescriptorsCompatible(left, right))
            {
                return this.NullProgramModifier;
            }

            return CreateModifier(actionSideDescriptor, left.StreamDescriptor);
        }

        private IStreamingProgramVolumeModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor descriptor)
        {
            return new StreamingProgramVolumeModifier(actionSideDescriptor, _streamingProgramControlRelay, descriptor);
        }

        private static bool AreStreamDescriptorsCompatible(StreamingProgramVolumeModifier left, StreamingProgramVolumeModifier right)
        {
            // Both the identifier and the capabilities must match; the descriptor objects
            // themselves may be different instances.
            return left.StreamDescriptor.Identifier == right.StreamDescriptor.Identifier && left.StreamDescriptor.Capabilities == right.StreamDescriptor.Capabilities;
        }
    }
}
