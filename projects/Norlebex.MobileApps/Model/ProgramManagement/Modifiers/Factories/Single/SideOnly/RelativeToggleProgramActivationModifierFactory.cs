/*
 * Creates RelativeToggleProgramActivationModifier instances bound to one shared toggle-control
 * relay. A single-side request and a binaural request both produce a new modifier from just the
 * descriptor and that relay. The binaural path ignores the left and right modifiers completely.
 * The modifier's null instance goes to the base factory.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Toggle;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class RelativeToggleProgramActivationModifierFactory :
        SingleProgramModifierFactoryBase<RelativeToggleProgramActivationModifier, IRelativeToggleProgramActivationModifier>,
        ISingleSideOnlyProgramModifierFactory<IRelativeToggleProgramActivationModifier>
    {
        #region Construction

        public RelativeToggleProgramActivationModifierFactory(IUserActionToggleProgramControlRelay programRelay)
            : base(RelativeToggleProgramActivationModifier.NullInstance)
        {
            _programRelay = Guard.ArgumentNotNull(programRelay, "programRelay");
        }

        #endregion

        #region ISingleSideOnlyProgramModifierFactory<IRelativeToggleProgramActivationModifier>

        public IRelativeToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            // The descriptor is checked for null here and not in the helper, so the binaural path
            // passes its descriptor on unchecked.
            return CreateRelativeToggleProgramActivationModifier(actionSideDescriptor);
        }
        #endregion

        #region Base Overrides

        protected override IRelativeToggleProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, RelativeToggleProgramActivationModifier left, RelativeToggleProgramActivationModifier right)
        {
            // Left and right carry no state that affects the result. The binaural modifier is
            // built exactly like a single-side one, only with the binaural descriptor.
            return CreateRelativeToggleProgramActivationModifier(actionSideDescriptor);
        }
        #endregion

        #region Helper methods

        private IRelativeToggleProgramActivationModifier CreateRelativeToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new RelativeToggleProgramActivationModifier(actionSideDescriptor, _programRelay);
        }
        #endregion

        #region Members

        /// <summary>
        /// Every modifier from this factory shares this relay.
        /// </summary>
        private readonly IUserActionToggleProgramControlRelay _programRelay;
        #endregion
    }
}
