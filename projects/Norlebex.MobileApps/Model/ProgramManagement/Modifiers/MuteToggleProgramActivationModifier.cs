/*
 * Asks the toggle-control relay to switch the descriptor's execution side to the mute program, and
 * reports success through the MuteProgramActivated event. A shared null instance, built in the
 * static constructor, has no relay and no descriptor. Real instances require a descriptor. The
 * async call does nothing when the modifier is unavailable. It logs a failure from the relay and
 * does not rethrow it.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class MuteToggleProgramActivationModifier :
        ConnectedRelayModifierBase<IUserActionToggleProgramControlRelay>,
        IMuteToggleProgramActivationModifier
    {
        #region Construction

        static MuteToggleProgramActivationModifier()
        {
            // The private constructor uses the base's parameterless constructor, so the null
            // instance is marked Unsupported and has no relay.
            NullInstanceBackingField = new MuteToggleProgramActivationModifier();
        }

        private MuteToggleProgramActivationModifier()
        {
        }


        public MuteToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionToggleProgramControlRelay programRelay)
            : base(programRelay)
        {
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
        }
        #endregion

        #region IMuteToggleProgramActivationModifier

        public async Task SetMuteToggleProgramAsync()
        {
            if (IsAvailable)
            {
                try
                {
                    // MuteProgramActivated is raised only after the relay call completes without
                    // an exception. If the relay throws, the event is skipped.
                    await Relay.SetMuteProgramAsync(_actionSideDescriptor.ExecutionActionSide);

                    MuteProgramActivated.Notify(this, EventArgs.Empty);
                }
                catch (RelayException e)
                {
                    // A RelayException is logged with the side and swallowed, so callers cannot
                    // tell that the call failed. Other exception types still reach the awaiting
                    // caller.
                    LogService.Log(this, LogSeverity.Error, "Failed to set mute program for action side '{0}': {1}", _actionSideDescriptor.ExecutionActionSide, e);
                }
            }

        }
        #endregion

        #region IProgramModifier

        public static IMuteToggleProgramActivationModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        #endregion

        #region Events

        public event EventHandler MuteProgramActivated;
        #endregion

        #region Members

        /// <summary>
        /// Typed as the interface, which the NullInstance property returns directly.
        /// </summary>
        private static readonly IMuteToggleProgramActivationModifier NullInstanceBackingField;
        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;
        #endregion
    }
}
