/*
 * Sends a request to move to the next toggle program through a toggle-program relay, addressed to
 * the action side held by a descriptor given at construction. The base class supplies the relay,
 * the IsAvailable check and the log service. MoveToNextToggleProgramAsync checks availability,
 * awaits the relay call, and turns a RelayException into an error log entry instead of passing it
 * to the caller. A shared null instance, built through the private constructor, is exposed through
 * NullInstance.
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
    /// Relative toggle program activation modifier.
    /// </summary>
    /// <seealso cref="ConnectedRelayModifierBase{TRelay}" />
    /// <seealso cref="IRelativeToggleProgramActivationModifier" />
    public sealed class RelativeToggleProgramActivationModifier : ConnectedRelayModifierBase<IUserActionToggleProgramControlRelay>, IRelativeToggleProgramActivationModifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelativeToggleProgramActivationModifier" /> class.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="programRelay">The program relay.</param>
        /// <exception cref="System.ArgumentNullException">programRelay</exception>
        public RelativeToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionToggleProgramControlRelay programRelay)
            : base(programRelay)
        {
            // The base constructor has already taken the relay by this point; a null descriptor
            // throws ArgumentNullException here.
            _actionSideDescriptor = Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
        }

        #region Private Ctor
        /// <summary>
        /// Used only to build the shared null instance below; _actionSideDescriptor stays null on
        /// that instance.
        /// </summary>
        private RelativeToggleProgramActivationModifier()
        { }
        #endregion Private Ctor

        #region Public API

        /// <summary>
        /// Asynchronously moves to next toggle program.
        /// </summary>
        public async Task MoveToNextToggleProgramAsync()
        {
            // When not available the method simply completes, and the caller gets no signal that
            // nothing was sent.
            if (IsAvailable)
            {
                try
                {
                    await Relay.ToggleProgramAsync(_actionSideDescriptor.ExecutionActionSide);
                }
                catch (RelayException e)
                {
                    // Only RelayException is caught here; any other exception from the relay still
                    // reaches the awaiting caller.
                    LogService.Log(this, LogSeverity.Error,
                             "Failed to toggle to next program for action side '{0}': {1}",
                             _actionSideDescriptor.ExecutionActionSide,
                             e);
                }
            }
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        public new static IRelativeToggleProgramActivationModifier NullInstance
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
        /// Created once during static initialization; NullInstance returns this same object to
        /// every caller.
        /// </summary>
        private static readonly RelativeToggleProgramActivationModifier NullInstanceBackingField = new RelativeToggleProgramActivationModifier();
        #endregion Private Static Data
    }
}
