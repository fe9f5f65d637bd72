/*
 * Creates relative toggle program activation modifiers that all share the one user-action toggle
 * program control relay given at construction. Single-side and binaural creation build the same
 * kind of modifier from the descriptor alone. The base class receives the modifier's null
 * instance.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    using CommunicationProvider.Relays.Toggle;
    using Core;
    using Descriptors;

    public sealed class RelativeToggleProgramActivationModifierFactory :
        SingleProgramModifierFactoryBase<RelativeToggleProgramActivationModifier, IRelativeToggleProgramActivationModifier>, 
        ISingleSideOnlyProgramModifierFactory<IRelativeToggleProgramActivationModifier>
    {
        private readonly IUserActionToggleProgramControlRelay _programRelay;

        public RelativeToggleProgramActivationModifierFactory(IUserActionToggleProgramControlRelay programRelay)
            : base(RelativeToggleProgramActivationModifier.NullInstance)
        {
            _programRelay = Guard.ArgumentNotNull(programRelay, "programRelay");
        }

        public IRelativeToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            return CreateRelativeToggleProgramActivationModifier(actionSideDescriptor);
        }

        protected override IRelativeToggleProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, RelativeToggleProgramActivationModifier left, RelativeToggleProgramActivationModifier right)
        {
            // The left and right modifiers are not consulted, so the binaural result depends only
            // on the descriptor and the shared relay. This differs from the declare-active
            // factory, which combines the two sides' flags.
            return CreateRelativeToggleProgramActivationModifier(actionSideDescriptor);
        }

        private IRelativeToggleProgramActivationModifier CreateRelativeToggleProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new RelativeToggleProgramActivationModifier(actionSideDescriptor, _programRelay);
        }
    }
}
