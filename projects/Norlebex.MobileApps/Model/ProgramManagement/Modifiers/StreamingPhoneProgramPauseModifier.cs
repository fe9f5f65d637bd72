using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Pauses/resumes a streaming program given PCL communication provider backend.
    /// </summary>
    /// <seealso cref="Norlebex.MobileApps.Model.ProgramManagement.Modifiers.StreamingProgramPauseModifierBase" />
    public sealed class StreamingPhoneProgramPauseModifier : StreamingProgramPauseModifierBase, IStreamingPhoneProgramPauseModifier
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingPhoneProgramPauseModifier"/> class.
        /// </summary>
        public StreamingPhoneProgramPauseModifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingPhoneProgramPauseModifier" /> class.
        /// </summary>
        /// <param name="actionSideDescriptor">Action side descriptor.</param>
        /// <param name="streamingProgramControlRelay">The streaming program control relay.</param>
        /// <param name="streamDescriptor">Descriptor of connection stream.</param>
        public StreamingPhoneProgramPauseModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionStreamingProgramControlRelay streamingProgramControlRelay, IStreamDescriptor streamDescriptor) : base(actionSideDescriptor, streamingProgramControlRelay, streamDescriptor)
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// One instance is shared by every caller of NullInstance and is assigned only in the
        /// static constructor.
        /// </summary>
        private static readonly StreamingPhoneProgramPauseModifier NullInstanceBackingField;

        #endregion

        #region Properties

        /// <summary>
        /// Gets <see cref="IStreamingPhoneProgramPauseModifier"/> that does not do anything.
        /// </summary>
        public static IStreamingPhoneProgramPauseModifier NullInstance => NullInstanceBackingField;

        #endregion

        #region Methods

        /// <summary>
        /// Pauses the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">Descriptor of connection stream.</param>
        protected override async Task PauseStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Only the stream's Identifier reaches the relay. Because the method is async, a null
            // descriptor or a relay failure faults the returned task instead of throwing
            // synchronously.
            await Relay.PausePhoneStreamAsync(streamDescriptor.Identifier);
        }

        /// <summary>
        /// Resumes the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">Descriptor of connection stream.</param>
        protected override async Task ResumeStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Resume must target the same Identifier that pause used.
            await Relay.ResumePhoneStreamAsync(streamDescriptor.Identifier);
        }
        #endregion

        #region Construction

        /// <summary>
        /// The explicit static constructor makes the runtime build the shared instance once, on
        /// first use of the type, with thread-safe initialization.
        /// </summary>
        static StreamingPhoneProgramPauseModifier()
        {
            // The parameterless constructor supplies no side descriptor, relay or stream
            // descriptor to the base, so this instance carries none of them.
            NullInstanceBackingField = new StreamingPhoneProgramPauseModifier();
        }
        #endregion
    }
}
