namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using System.Threading.Tasks;

    using Descriptors;


    using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;

    /// <summary>
    /// Default program pausing modifier for streaming programs.
    /// </summary>
    public sealed class StreamingProgramDefaultPauseModifier : StreamingProgramPauseModifierBase,
                                                               IStreamingProgramDefaultPauseModifier
    {
        /// <summary>
        /// The null instance backing field.
        /// </summary>
        private static readonly StreamingProgramDefaultPauseModifier NullInstanceBackingField;

        /// <summary>
        /// Static constructor for <see cref="StreamingProgramDefaultPauseModifier"/> initializes 
        /// <see cref="NullInstance"/>.
        /// </summary>
        static StreamingProgramDefaultPauseModifier()
        {
            // Created once for the type with the parameterless constructor, so none of the side,
            // relay or stream arguments are supplied to this shared object.
            NullInstanceBackingField = new StreamingProgramDefaultPauseModifier();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramDefaultPauseModifier"/> class.
        /// </summary>
        public StreamingProgramDefaultPauseModifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramDefaultPauseModifier"/> class.
        /// </summary>
        /// <param name="actionSideDescriptor">
        /// The action side descriptor.
        /// </param>
        /// <param name="streamingProgramPausingControlRelay">
        /// The streaming program pausing control relay.
        /// </param>
        /// <param name="streamDescriptor">
        /// The stream descriptor.
        /// </param>
        public StreamingProgramDefaultPauseModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IUserActionStreamingProgramControlRelay streamingProgramPausingControlRelay,
            IStreamDescriptor streamDescriptor)
            : base(actionSideDescriptor, streamingProgramPausingControlRelay, streamDescriptor)
        {
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        public static IStreamingProgramDefaultPauseModifier NullInstance
        {
            get
            {
                // Always returns that same object, so every caller shares one instance and any
                // state it holds.
                return NullInstanceBackingField;
            }
        }

        /// <summary>
        /// Pauses the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">
        /// The stream that needs to be paused.
        /// </param>
        protected override async Task PauseStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Only the stream's identifier reaches the relay. A null descriptor throws here before
            // the relay is called, and a faulted relay task surfaces through this await to the
            // caller.
            await this.Relay.PauseStreamAsync(streamDescriptor.Identifier);
        }

        /// <summary>
        /// Resumes the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">
        /// The stream descriptor.
        /// </param>
        protected override async Task ResumeStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Mirrors the pause path: only the identifier is passed, and a null descriptor or a
            // faulted relay task surfaces to the caller.
            await this.Relay.ResumeStreamAsync(streamDescriptor.Identifier);
        }
    }
}
