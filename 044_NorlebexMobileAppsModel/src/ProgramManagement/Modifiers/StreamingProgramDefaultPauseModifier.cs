/*
 * Pauses and resumes a streaming program by sending the stream descriptor's Identifier to the
 * user-action control relay kept by the base class. The base class decides when these two
 * overrides run. A static null instance, built with the parameterless constructor, has no
 * action-side descriptor, relay or stream descriptor.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class StreamingProgramDefaultPauseModifier :
        StreamingProgramPauseModifierBase, IStreamingProgramDefaultPauseModifier
    {
        /// <summary>
        /// Created once in the static constructor, so every read of NullInstance returns this same
        /// object.
        /// </summary>
        private static readonly StreamingProgramDefaultPauseModifier NullInstanceBackingField;

        static StreamingProgramDefaultPauseModifier()
        {
            NullInstanceBackingField = new StreamingProgramDefaultPauseModifier();
        }

        /// <summary>
        /// Kept public and marked as used implicitly; it creates an instance that holds no relay
        /// and no descriptors.
        /// </summary>
        [UsedImplicitly]
        public StreamingProgramDefaultPauseModifier()
        {
        }

        public StreamingProgramDefaultPauseModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
            IUserActionStreamingProgramControlRelay streamingProgramPausingControlRelay,
            IStreamDescriptor streamDescriptor)
            : base(actionSideDescriptor, streamingProgramPausingControlRelay, streamDescriptor)
        {
        }

        public static IStreamingProgramDefaultPauseModifier NullInstance => NullInstanceBackingField;

        protected override async Task PauseStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Awaited, so any exception thrown by the relay reaches the caller of this override
            // unchanged.
            await Relay.PauseStreamAsync(streamDescriptor.Identifier);
        }

        protected override async Task ResumeStreamingProgramAsync(IStreamDescriptor streamDescriptor)
        {
            // Mirrors the pause path: only the Identifier is sent to the relay.
            await Relay.ResumeStreamAsync(streamDescriptor.Identifier);
        }
    }
}
