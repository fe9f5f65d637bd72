#region Usings

using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

#endregion

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor
{
    /// <summary>
    /// Factory to create stream program phone pause modifiers.
    /// </summary>
    public sealed class StreamPhoneProgramPauseModifierFactory :
        SingleProgramModifierFactoryBase<StreamingPhoneProgramPauseModifier, IStreamingPhoneProgramPauseModifier>,
        ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramPauseModifier>
    {
        #region Private Fields

        /// <summary>
        /// This relay is shared by every pause modifier this factory creates, so all of them send
        /// their pause commands through the same relay.
        /// </summary>
        private readonly IUserActionStreamingProgramControlRelay _streamingProgramControlRelay;

        #endregion

        #region CTOR

        /// <summary>
        /// Constructor with an explicit streaming program control relay.
        /// </summary>
        /// <param name="streamingProgramControlRelay">Streaming program control relay.</param>
        public StreamPhoneProgramPauseModifierFactory(IUserActionStreamingProgramControlRelay streamingProgramControlRelay)
            : base(StreamingPhoneProgramPauseModifier.NullInstance)
        {
            // The relay is checked once here, so the creation paths below can pass it on without
            // checking it again.
            _streamingProgramControlRelay = Guard.ArgumentNotNull(streamingProgramControlRelay, "streamingProgramControlRelay");
        }

        #endregion

        #region ISingleStreamDescriptorProgramModifierFactory<IStreamingPhoneProgramPauseModifier> members

        /// <summary>
        /// Create a streaming phone program pause modifier.
        /// </summary>
        /// <param name="actionSideDescriptor">Action side descriptor.</param>
        /// <param name="streamDescriptor">Stream descriptor</param>
        /// <returns>Instance of <see cref="IStreamingPhoneProgramPauseModifier"/></returns>
        public IStreamingPhoneProgramPauseModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
                                                                         IStreamDescriptor streamDescriptor)
        {
            // Both descriptors are checked here, before anything is built, so a null argument
            // fails at this call rather than inside the modifier.
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            // Single creation and binaural creation both go through the same helper, so the two
            // paths always wire the modifier the same way.
            return CreateStreamingPhoneProgramPauseModifier(actionSideDescriptor, streamDescriptor);
        }

        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Don't create a binaural program modifier out of two single ones, binaural modifier is created explicitly.
        /// </summary>
        /// <param name="actionSideDescriptor">Action side descriptor.</param>
        /// <param name="left">Instance of <see cref="StreamingPhoneProgramPauseModifier"/> in which the program was selected by the user.</param>
        /// <param name="right">Instance of <see cref="StreamingPhoneProgramPauseModifier"/> in which the program was selected by the user.</param>
        /// <returns>Instance of <see cref="IStreamingPhoneProgramPauseModifier"/></returns>
        protected override IStreamingPhoneProgramPauseModifier CreateBinauralProgramModifier
            (IProgramModifierActionSideDescriptor actionSideDescriptor,
              StreamingPhoneProgramPauseModifier left,
              StreamingPhoneProgramPauseModifier right)
        {
            // Only the left modifier's stream descriptor is read, and the right one is never used.
            // The binaural modifier is built fresh from the shared relay rather than by combining
            // the two halves.
            return CreateStreamingPhoneProgramPauseModifier(actionSideDescriptor, left.StreamDescriptor);
        }

        /// <summary>
        /// This is the only place where a StreamingPhoneProgramPauseModifier is constructed. It
        /// binds the action side, the shared relay and the stream descriptor together.
        /// </summary>
        private IStreamingPhoneProgramPauseModifier CreateStreamingPhoneProgramPauseModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IStreamDescriptor streamDescriptor)
        {
            // The relay always comes from the factory field and never from the caller, so every
            // modifier uses the relay that was injected.
            return new StreamingPhoneProgramPauseModifier(actionSideDescriptor, _streamingProgramControlRelay, streamDescriptor);
        }

        #endregion
    }
}
