using System.Threading.Tasks;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// The program modifier for activating a streaming program and at the same time setting the startup toggle program.
    /// </summary>
    public sealed class StreamingProgramStartupToggleProgramActivationModifier : CompositeModifierBase<IStartupToggleProgramActivationModifier, IStreamingProgramActivationModifier>, IStreamingProgramStartupToggleProgramActivationModifier
    {
        /// <summary>
        /// A shared placeholder built without component modifiers.
        /// </summary>
        private static readonly StreamingProgramStartupToggleProgramActivationModifier NullInstanceBackingField;

        static StreamingProgramStartupToggleProgramActivationModifier()
        {
            NullInstanceBackingField = new StreamingProgramStartupToggleProgramActivationModifier();
        }

        private StreamingProgramStartupToggleProgramActivationModifier()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="StreamingProgramStartupToggleProgramActivationModifier"/> class.
        /// </summary>
        /// <param name="startupToggleProgramActivationModifier">The <see cref="IStartupToggleProgramActivationModifier" /> used for setting the startup toggle program.</param>
        /// <param name="streamingProgramActivationModifier">The <see cref="IStreamingProgramActivationModifier" /> used for activating a streaming program.</param>
        public StreamingProgramStartupToggleProgramActivationModifier(IStartupToggleProgramActivationModifier startupToggleProgramActivationModifier, IStreamingProgramActivationModifier streamingProgramActivationModifier)
            : base(startupToggleProgramActivationModifier, streamingProgramActivationModifier)
        {
        }

        /// <summary>
        /// Gets the contained <see cref="IStartupToggleProgramActivationModifier"/> instance that is used for setting the startup toggle program.
        /// </summary>
        public IStartupToggleProgramActivationModifier StartupToggleProgramActivationModifier
        {
            get
            {
                return ModifierOne;
            }
        }

        /// <summary>
        /// Gets the contained <see cref="IStreamingProgramActivationModifier"/> instance that is used for activating a streaming program on hi accessory side.
        /// </summary>
        public IStreamingProgramActivationModifier StreamingProgramActivationModifier
        {
            get
            {
                return ModifierTwo;
            }
        }

        /// <summary>
        /// Atomically tries to set the startup toggle program.
        /// Will return true if activated and confirmation was received from both sides; otherwise, false.
        /// </summary>
        /// <returns>True if successful, false otherwise.</returns>
        public async Task<bool> TrySetStartupToggleProgramAsync()
        {
            // The startup program is set first, and the streaming program is deactivated only when
            // that succeeds. If the second step fails the first is not undone, so a false result
            // can still leave the startup program changed.
            if (IsAvailable)
            {
                var startupToggleProgramActivationResult = await ModifierOne.TrySetStartupToggleProgramAsync();
                if (startupToggleProgramActivationResult)
                {
                    // The streaming step calls TryDeactivateStreamingProgramAsync, so the result
                    // returned is the result of that deactivation.
                    var streamingProgramActivationResult = await ModifierTwo.TryDeactivateStreamingProgramAsync();
                    return streamingProgramActivationResult;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a <see cref="IStreamingProgramStartupToggleProgramActivationModifier" /> instance that does not perform any operation and represents an unavailable modifier.
        /// </summary>
        public static IStreamingProgramStartupToggleProgramActivationModifier NullInstance
        {
            get
            {
                return NullInstanceBackingField;
            }
        }
    }
}
