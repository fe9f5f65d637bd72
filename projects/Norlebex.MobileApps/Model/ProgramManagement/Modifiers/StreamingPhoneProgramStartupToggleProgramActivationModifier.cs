/*
 * Combines a start-up toggle activation modifier and a streaming phone action modifier into one
 * modifier. Its single operation sets the start-up toggle program and then accepts the phone call.
 * Availability and error state come from the composite base, which tracks both parts. A shared
 * null instance, built without parts, is handed to the factory's base class.
 */
using Norlebex.MobileApps.Model.Streaming;

#region Usings

using System.Threading.Tasks;
using Norlebex.MobileApps.Core;

#endregion

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Composite modifier to control a streaming phone start-up toggle program activation.
    /// </summary>
    public sealed class StreamingPhoneProgramStartupToggleProgramActivationModifier
        : CompositeModifierBase<IStartupToggleProgramActivationModifier, IStreamingPhoneProgramActionModifier>,
        IStreamingPhoneProgramStartupToggleProgramActivationModifier
    {
        #region Constructors

        /// <summary>
        /// Used only for the null instance, this constructor leaves both parts null. As a result,
        /// IsAvailable keeps its default of false and no events are registered.
        /// </summary>
        private StreamingPhoneProgramStartupToggleProgramActivationModifier()
        {
        }

        /// <summary>
        /// Constructor with an explicit start-up toggle program activation modifier and a streaming phone program action modifier.
        /// </summary>
        /// <param name="startupToggleProgramActivationModifier">Start-up toggle program activation modifier.</param>
        /// <param name="streamingPhoneProgramActionModifier">Streaming phone program action modifier.</param>
        public StreamingPhoneProgramStartupToggleProgramActivationModifier(
            IStartupToggleProgramActivationModifier startupToggleProgramActivationModifier,
            IStreamingPhoneProgramActionModifier streamingPhoneProgramActionModifier)
            : base(startupToggleProgramActivationModifier, streamingPhoneProgramActionModifier)
        {
        }

        #endregion

        #region IStreamingPhoneProgramStartupToggleProgramActivationModifier members

        /// <see cref="IStreamingPhoneProgramStartupToggleProgramActivationModifier.StartupToggleProgramActivationModifier" />
        public IStartupToggleProgramActivationModifier StartupToggleProgramActivationModifier
        {
            get { return ModifierOne; }
        }

        /// <see cref="IStreamingPhoneProgramStartupToggleProgramActivationModifier.StreamingPhoneProgramActionModifier" />
        public IStreamingPhoneProgramActionModifier StreamingPhoneProgramActionModifier
        {
            get { return ModifierTwo; }
        }

        /// <see cref="IStreamingPhoneProgramStartupToggleProgramActivationModifier.TrySetStartupToggleProgramAsync" />
        public async Task<bool> TrySetStartupToggleProgramAsync()
        {
            // For the null instance this check always returns false, because it has no parts.
            if (!IsAvailable)
            {
                return false;
            }

            // The start-up program is set first, and the call is accepted only after that has
            // succeeded.
            var setStartupToggleProgramSucceeded = await ModifierOne.TrySetStartupToggleProgramAsync();
            if (!setStartupToggleProgramSucceeded)
            {
                // On failure, the phone action modifier is never asked to accept the call.
                return false;
            }

            // The overall result is the outcome of the accept-call action.
            return await ModifierTwo.TrySendPhoneCallAction(PhoneStreamCallAction.AcceptCall);
        }

        #endregion

        #region NULL Pattern

        /// <summary>
        /// This instance is built through the private constructor, so it carries no modifiers.
        /// ResetState and Dispose on it touch no modifier, because the base returns early when its
        /// list is null.
        /// </summary>
        private static readonly StreamingPhoneProgramStartupToggleProgramActivationModifier NullInstanceBackingField =
            new StreamingPhoneProgramStartupToggleProgramActivationModifier();

        /// <summary>
        /// Singleton null instance
        /// </summary>
        public static IStreamingPhoneProgramStartupToggleProgramActivationModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        #endregion
    }
}
