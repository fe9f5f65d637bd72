using System.Threading.Tasks;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Compound program modifier handling activation of absolute toggle programs and streaming programs.
    /// </summary>
    /// <seealso cref="CompositeModifierBase{IAbsoluteToggleProgramActivationModifier,IStreamingProgramActivationModifier}" />
    /// <seealso cref="IStreamingProgramAbsoluteToggleProgramActivationModifier" />
    public sealed class StreamingProgramAbsoluteToggleProgramActivationModifier : CompositeModifierBase<IAbsoluteToggleProgramActivationModifier, IStreamingProgramActivationModifier>, IStreamingProgramAbsoluteToggleProgramActivationModifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramAbsoluteToggleProgramActivationModifier" /> class.
        /// </summary>
        /// <param name="absoluteToggleProgramActivationModifier">The absolute toggle program activation modifier.</param>
        /// <param name="streamingProgramActivationModifier">The streaming program activation modifier.</param>
        public StreamingProgramAbsoluteToggleProgramActivationModifier(IAbsoluteToggleProgramActivationModifier absoluteToggleProgramActivationModifier,
                                                                       IStreamingProgramActivationModifier streamingProgramActivationModifier)
            : base(absoluteToggleProgramActivationModifier, streamingProgramActivationModifier)
        { }

        #region Private Ctor
        private StreamingProgramAbsoluteToggleProgramActivationModifier()
        { }
        #endregion Private Ctor

        #region Public API

        /// <summary>
        /// Asynchronously tries to set the given toggle program.
        /// </summary>
        /// <param name="toggleProgramDescriptor">The toggle program to be set.</param>
        /// <returns>
        /// <c>true</c> if the toggle program was set and streaming was deactivated; otherwise <c>false</c>
        /// </returns>
        public async Task<bool> TrySetToggleProgramAsync(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // The composite's availability is checked first. When it is unavailable, neither inner
            // modifier is touched.
            if (!IsAvailable)
            {
                return false;
            }

            // Order matters. Streaming is stopped only after the toggle program was set, so a
            // failed toggle leaves any active stream running.
            if (await ModifierOne.TrySetToggleProgramAsync(toggleProgramDescriptor))
            {
                // If deactivation fails, the new toggle program stays set and false is returned.
                // The first step is not rolled back.
                return await ModifierTwo.TryDeactivateStreamingProgramAsync();
            }

            // Reached only when the toggle program could not be set. Streaming was not attempted.
            return false;
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        new public static IStreamingProgramAbsoluteToggleProgramActivationModifier NullInstance
        {
            get
            {
                return NullInstanceBackingField;
            }
        }
        #endregion Public API

        #region Private Static Data
        /// <summary>
        /// Shared null object built without inner modifiers, returned in place of null.
        /// </summary>
        private static readonly StreamingProgramAbsoluteToggleProgramActivationModifier NullInstanceBackingField = new StreamingProgramAbsoluteToggleProgramActivationModifier();
        #endregion Private Static Data

        #region Public Properties
        /// <summary>
        /// Exposes the first inner modifier, so callers can use it without going through the
        /// composite's sequencing.
        /// </summary>
        public IAbsoluteToggleProgramActivationModifier AbsoluteToggleProgramActivationModifier
        {
            get
            {
                return ModifierOne;
            }
        }

        /// <summary>
        /// Exposes the second inner modifier, for example to activate a stream directly.
        /// </summary>
        public IStreamingProgramActivationModifier StreamingProgramActivationModifier
        {
            get
            {
                return ModifierTwo;
            }
        }
        #endregion
    }
}
