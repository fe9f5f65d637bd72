/*
 * Asks a toggle-program relay to make the currently active toggle program the startup program for
 * the action side held by a descriptor. TrySetStartupToggleProgramAsync reports the outcome as a
 * bool. It returns false without contacting the relay when the base class reports the modifier
 * unavailable. It returns true once the relay call completes, and false after logging when the
 * relay throws a RelayException. NullInstance hands out one shared instance made with the
 * parameterless constructor.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Startup toggle program activation modifier.
    /// </summary>
    /// <seealso cref="ConnectedRelayModifierBase{TRelay}" />
    /// <seealso cref="IStartupToggleProgramActivationModifier" />
    public sealed class StartupToggleProgramActivationModifier : ConnectedRelayModifierBase<IUserActionToggleProgramControlRelay>, IStartupToggleProgramActivationModifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartupToggleProgramActivationModifier" /> class.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="programRelay">The program relay.</param>
        /// <exception cref="System.ArgumentNullException">programRelay</exception>
        public StartupToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionToggleProgramControlRelay programRelay)
            : base(programRelay)
        {
            // The relay is passed to the base constructor first; a null descriptor then throws
            // ArgumentNullException.
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
        }

        #region Private Ctor
        /// <summary>
        /// Used only for the shared null instance, which leaves _actionSideDescriptor null.
        /// </summary>
        private StartupToggleProgramActivationModifier()
        { }
        #endregion Private Ctor

        #region Public API

        /// <summary>
        /// Asynchronously tries to define currently active toggle program as new startup program.
        /// </summary>
        public async Task<bool> TrySetStartupToggleProgramAsync()
        {
            // The availability check comes before any use of _actionSideDescriptor or Relay.
            if (!IsAvailable)
            {
                return false;
            }
            try
            {
                // The side comes from the descriptor's ExecutionActionSide, which is also the side
                // named in the error log below.
                await Relay.SetHomeProgramAsync(_actionSideDescriptor.ExecutionActionSide);
                // True is returned only after the awaited relay call finishes without throwing.
                return true;
            }
            catch (RelayException e)
            {
                // Only RelayException is turned into a logged false; other exceptions still
                // propagate to the caller.
                LogService.Log(this, LogSeverity.Error,
                         "Failed to set startup program for action side '{0}': {1}",
                         _actionSideDescriptor.ExecutionActionSide,
                         e);
                return false;
            }
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        public new static IStartupToggleProgramActivationModifier NullInstance
        {
            get
            {
                return NullInstanceBackingField;
            }
        }
        #endregion Public API

        #region Instance Data
        private readonly IProgramModifierActionSideDescriptor _actionSideDescriptor;
        #endregion Instance Data

        #region Private Static Data
        /// <summary>
        /// Typed as the interface, and created once during static initialization for all callers of
        /// NullInstance.
        /// </summary>
        private static readonly IStartupToggleProgramActivationModifier NullInstanceBackingField = new StartupToggleProgramActivationModifier();
        #endregion Private Static Data
    }
}
