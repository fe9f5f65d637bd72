/*
 * Creates StartupToggleProgramActivationModifier instances that share one toggle-control relay.
 * Single-side and binaural requests both build a fresh modifier from the descriptor and that
 * relay. The binaural override ignores the left and right modifiers. The modifier's null instance
 * is handed to the base factory.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class StartupToggleProgramActivationModifierFactory :
        SingleProgramModifierFactoryBase<StartupToggleProgramActivationModifier, IStartupToggleProgramActivationModifier>,
        ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier>
    {
        #region Construction

        public StartupToggleProgramActivationModifierFactory(IUserActionToggleProgramControlRelay programRelay)
            : base(StartupToggleProgramActivationModifier.NullInstance)
        {
            _programRelay = Guard.ArgumentNotNull(programRelay, "programRelay");
        }
        #endregion

        #region ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier>

        public IStartupToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            
            // The null check happens only on this public path, and the helper does not repeat it.
            return CreateStartupToggleProgramActivationModifier(actionSideDescriptor);
        }
        #endregion

        #region Base Overrides

        protected override IStartupToggleProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, StartupToggleProgramActivationModifier left, StartupToggleProgramActivationModifier right)
        {
            // Nothing from left or right is merged, so the binaural modifier is the same as a
            // single-side one built for the binaural descriptor.
            return CreateStartupToggleProgramActivationModifier(actionSideDescriptor);
        }
        #endregion

        #region Helper methods

        private IStartupToggleProgramActivationModifier CreateStartupToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new StartupToggleProgramActivationModifier(actionSideDescriptor, _programRelay);
        }
        #endregion

        #region Members

        /// <summary>
        /// Shared by all modifiers this factory creates.
        /// </summary>
        private readonly IUserActionToggleProgramControlRelay _programRelay;
        #endregion
    }
}
