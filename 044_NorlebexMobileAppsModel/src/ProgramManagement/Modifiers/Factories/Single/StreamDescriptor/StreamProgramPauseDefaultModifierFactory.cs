/*
 * Builds default pause modifiers for streaming programs, each sharing the single control relay
 * given to the constructor. A modifier can be created in two ways: directly from an action-side
 * descriptor and a stream descriptor, or by the base class's binaural override, which receives a
 * left and a right modifier. Both routes end in one private helper, so every modifier this factory
 * returns is built the same way.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    public sealed class StreamProgramPauseDefaultModifierFactory :
        SingleProgramModifierFactoryBase
            <StreamingProgramDefaultPauseModifier, IStreamingProgramDefaultPauseModifier>,
        ISingleStreamDescriptorProgramModifierFactory<IStreamingProgramDefaultPauseModifier>
    {
        /// <summary>
        /// The relay passed to every modifier this factory creates; it is checked with Guard once
        /// here rather than on each creation.
        /// </summary>
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;

        public StreamProgramPauseDefaultModifierFactory(
            IUserActionStreamingProgramControlRelay streamingProgramPausingControlRelay)
            : base(StreamingProgramDefaultPauseModifier.NullInstance)
        {
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramPausingControlRelay,
                nameof(streamingProgramPausingControlRelay));
        }

        public IStreamingProgramDefaultPauseModifier CreateProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            // Both arguments are checked here because the private helper does no checking of its
            // own.
            Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
            Guard.ArgumentNotNull(streamDescriptor, nameof(streamDescriptor));

            return CreateStreamingProgramPauseModifier(actionSideDescriptor, streamDescriptor);
        }

        /// <summary>
        /// Only the left modifier's stream descriptor is reused, so a right modifier with a
        /// different stream has no effect on the result.
        /// </summary>
        protected override IStreamingProgramDefaultPauseModifier CreateBinauralProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, StreamingProgramDefaultPauseModifier left,
            StreamingProgramDefaultPauseModifier right)
        {
            return CreateStreamingProgramPauseModifier(actionSideDescriptor, left.StreamDescriptor);
        }

        private IStreamingProgramDefaultPauseModifier CreateStreamingProgramPauseModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            return new StreamingProgramDefaultPauseModifier(actionSideDescriptor, _streamingProgramControlRelay,
                streamDescriptor);
        }
    }
}
