/*
 * Sends a user's toggle-program choice to the hearing aids through a toggle-program relay, for the
 * side given by the action side descriptor. The public TrySetToggleProgramAsync checks
 * availability and then hands off to a private overload. That overload casts the descriptor to
 * IToggleProgram and picks either the mute path or the program-id path by ProgramType. Both relay
 * paths turn a RelayException into a logged error and a false result, so callers see the outcome
 * as a bool. A shared NullInstance, built once by the static constructor through the parameterless
 * constructor, gives callers a placeholder that has no action side descriptor.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Modifier for toggling <see cref="IToggleProgram"/>.
    /// </summary>
    public sealed class AbsoluteToggleProgramActivationModifier :
        ConnectedRelayModifierBase<IUserActionToggleProgramControlRelay>, IAbsoluteToggleProgramActivationModifier
    {
        /// <summary>
        /// Single shared object returned by NullInstance; it is built without an action side
        /// descriptor, and no relay is passed to the base for it.
        /// </summary>
        private static readonly AbsoluteToggleProgramActivationModifier NullInstanceBackingField;
        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;

        static AbsoluteToggleProgramActivationModifier()
        {
            NullInstanceBackingField = new AbsoluteToggleProgramActivationModifier();
        }

        private AbsoluteToggleProgramActivationModifier()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteToggleProgramActivationModifier"/> class.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="programRelay">The program relay.</param>
        public AbsoluteToggleProgramActivationModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            IUserActionToggleProgramControlRelay programRelay)
            : base(programRelay)
        {
            // The descriptor itself is kept rather than a fixed side, so ExecutionActionSide is
            // read again on each call.
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
        }

        /// <summary>
        /// Sets the toggle program.
        /// </summary>
        /// <param name="toggleProgramDescriptor">The toggle program descriptor</param>
        /// <returns><c>true</c> when command successfully sent to hearing aids, <c>false</c> otherwise.</returns>
        public async Task<bool> TrySetToggleProgramAsync(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // A null descriptor throws before availability is checked, so even an unavailable
            // modifier rejects null.
            Guard.ArgumentNotNull(toggleProgramDescriptor, "toggleProgramDescriptor");

            // When the modifier is not available, no relay call is made and the result is plain
            // false, with nothing logged.
            if (!IsAvailable)
            {
                return false;
            }

            return
                await TrySetToggleProgramAsync(toggleProgramDescriptor, _actionSideDescriptor.ExecutionActionSide)
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the null instance of the absolute toggle program activation modifier.
        /// </summary>
        public static IAbsoluteToggleProgramActivationModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        private async Task<bool> TrySetToggleProgramAsync(IToggleProgramDescriptor toggleProgramDescriptor, ActionSide actionSide)
        {
            Guard.ArgumentNotNull(toggleProgramDescriptor, "toggleProgramDescriptor");

            // The cast runs before the mute check, so a mute descriptor that is not an
            // IToggleProgram still throws InvalidOperationException.
            var toggleProgram = EnsureValidToggleProgram(toggleProgramDescriptor);

            // Mute needs no program id and goes to SetMuteProgramAsync; every other program type
            // sends its ProgramToggleId instead.
            if (toggleProgramDescriptor.ProgramType == ProgramType.Mute)
            {
                return await TrySetMuteToggleProgramAsync(actionSide).ConfigureAwait(false);
            }

            return await TrySetToggleProgramAsync(toggleProgram, actionSide).ConfigureAwait(false);
        }

        private static IToggleProgram EnsureValidToggleProgram(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            if (toggleProgramDescriptor is IToggleProgram)
            {
                return (IToggleProgram) toggleProgramDescriptor;
            }
            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid toggle program descriptor {0}",
                    toggleProgramDescriptor));
        }

        private async Task<bool> TrySetMuteToggleProgramAsync(ActionSide actionSide)
        {
            // Only RelayException is turned into false here; any other exception from the relay
            // reaches the caller.
            try
            {
                await Relay.SetMuteProgramAsync(actionSide).ConfigureAwait(false);
                return true;
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.ERROR, "Failed to set toggle program to 'Mute' for action side '{0}': {1}", actionSide, e);
                return false;
            }
        }

        private async Task<bool> TrySetToggleProgramAsync(IToggleProgram toggleProgram, ActionSide actionSide)
        {
            try
            {
                // Sends the program's ProgramToggleId together with the side; the modifier keeps
                // no record of which program was chosen.
                await Relay.SetProgramAsync(toggleProgram.ProgramToggleId, actionSide).ConfigureAwait(false);
                return true;
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.ERROR, "Failed to set toggle program to '{0}' for action side '{1}': {2}",
                               toggleProgram, actionSide, e);
                return false;
            }
        }
    }
}
