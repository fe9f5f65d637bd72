/*
 * Creates default pause modifiers for streaming programs. Each modifier is bound to one shared
 * streaming control relay and to a stream descriptor. The descriptor is given directly for a
 * single side, or taken from the left modifier when two sides are joined into a binaural one.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

    public sealed class StreamProgramPauseDefaultModifierFactory : SingleProgramModifierFactoryBase<StreamingProgramDefaultPauseModifier, IStreamingProgramDefaultPauseModifier>, ISingleStreamDescriptorProgramModifierFactory<IStreamingProgramDefaultPauseModifier>
    {
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;

        /// <summary>
        /// The relay is kept and reused by every modifier this factory creates. The class's null
        /// pause modifier is passed to the base constructor.
        /// </summary>
        public StreamProgramPauseDefaultModifierFactory(IUserActionStreamingProgramControlRelay streamingProgramPausingControlRelay)
            : base(StreamingProgramDefaultPauseModifier.NullInstance)
        {
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramPausingControlRelay, "streamingProgramPausingControlRelay");
        }

        public IStreamingProgramDefaultPauseModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            return CreateStreamingProgramPauseModifier(actionSideDescriptor, streamDescriptor);
        }

        /// <summary>
        /// The binaural modifier reuses the left modifier's stream descriptor. The right modifier
        /// is not consulted.
        /// </summary>
        protected override IStreamingProgramDefaultPauseModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, StreamingProgramDefaultPauseModifier left, StreamingProgramDefaultPauseModifier right)
        {
            return CreateStreamingProgramPauseModifier(actionSideDescriptor, left.StreamDescriptor);
        }

        /// <summary>
        /// Both the single-side and the binaural paths end here, so every modifier gets the same
        /// relay instance.
        /// </summary>
        private IStreamingProgramDefaultPauseModifier CreateStreamingProgramPauseModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IStreamDescriptor streamDescriptor)
        {
            return new StreamingProgramDefaultPauseModifier(actionSideDescriptor, _streamingProgramControlRelay, streamDescriptor);
        }
    }
}
