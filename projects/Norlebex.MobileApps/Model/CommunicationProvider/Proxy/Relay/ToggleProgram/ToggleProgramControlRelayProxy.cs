/*
 * Forwards program toggle commands to the toggle program control relay of the active provider,
 * which is reached through the selector passed to the base. Each of the four methods passes its
 * program identifier and ActionSide directly to Subject and returns the relay's task without
 * awaiting it.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.ToggleProgram
{
    #region Using

    #endregion

    public sealed class ToggleProgramControlRelayProxy : RelayProxyBase<IToggleProgramControlRelay>,
        IToggleProgramControlRelay
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ToggleProgramControlRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public ToggleProgramControlRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.ToggleProgramRelayProvider.ToggleProgramControlRelay)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The LeftAndRight default applies only to calls made through this class type; a caller
        /// holding IToggleProgramControlRelay gets the default that the interface declares, because
        /// C# binds optional values at the call site.
        /// </summary>
        public Task ToggleProgramAsync(ActionSide actionSide = ActionSide.LeftAndRight)
        {
            return Subject.ToggleProgramAsync(actionSide);
        }

        /// <summary>
        /// No check is made on programId here; it goes to whichever relay Subject returns.
        /// </summary>
        public Task SetProgramAsync(ProgramToggleId programId, ActionSide actionSide = ActionSide.LeftAndRight)
        {
            return Subject.SetProgramAsync(programId, actionSide);
        }

        public Task SetHomeProgramAsync(ActionSide actionSide = ActionSide.LeftAndRight)
        {
            return Subject.SetHomeProgramAsync(actionSide);
        }

        public Task SetMuteProgramAsync(ActionSide actionSide = ActionSide.LeftAndRight)
        {
            return Subject.SetMuteProgramAsync(actionSide);
        }

        #endregion
    }
}
