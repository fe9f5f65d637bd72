using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    /// <summary>
    /// Factory for creating program modifiers of type <see cref="IStreamingPhoneProgramActionModifier"/>.
    /// </summary>
    public sealed class StreamPhoneProgramActionModifierFactory : SingleProgramModifierFactoryBase<StreamingPhoneProgramActionModifier, IStreamingPhoneProgramActionModifier>, ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramActionModifier>
    {
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="streamingProgramControlRelay">The <see cref="IUserActionStreamingProgramControlRelay" />.</param>
        public StreamPhoneProgramActionModifierFactory(IUserActionStreamingProgramControlRelay streamingProgramControlRelay)
            : base(StreamingPhoneProgramActionModifier.NullInstance)
        {
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramControlRelay, "streamingProgramControlRelay");
        }

        /// <summary>
        /// Creates the modifier defined by type parameter <typeparamref name="TProgramModifier" /> based on the specified parameters.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing device sides the modifier should represent.</param>
        /// <param name="streamDescriptor">The descriptor defining the referenced stream.</param>
        /// <returns>
        /// The created modifier instance.
        /// </returns>
        public IStreamingPhoneProgramActionModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            // Both descriptors must be non-null; the stream descriptor is stored and its
            // identifier is later sent with each phone call action.
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            return CreateStreamingPhoneProgramActionModifier(actionSideDescriptor, streamDescriptor);
        }

        /// <summary>
        /// Implementation-specific method to create the class type instance to be returned by <see cref="ISingleStreamDescriptorProgramModifierFactory{TProgramModifier}.CreateProgramModifier" />.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor" />.</param>
        /// <param name="left">The instance to use for the left side.</param>
        /// <param name="right">The instance to use for the right side.</param>
        /// <returns>
        /// Instance of class type <typeparamref name="TProgramModifier" />.
        /// </returns>
        protected override IStreamingPhoneProgramActionModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, StreamingPhoneProgramActionModifier left, StreamingPhoneProgramActionModifier right)
        {
            // Only the left side's stream descriptor is kept. This assumes both sides refer to the
            // same stream; the right side's descriptor is not compared.
            return CreateStreamingPhoneProgramActionModifier(actionSideDescriptor, left.StreamDescriptor);
        }

        private IStreamingPhoneProgramActionModifier CreateStreamingPhoneProgramActionModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            return new StreamingPhoneProgramActionModifier(actionSideDescriptor, _streamingProgramControlRelay, streamDescriptor);
        }
    }
}
