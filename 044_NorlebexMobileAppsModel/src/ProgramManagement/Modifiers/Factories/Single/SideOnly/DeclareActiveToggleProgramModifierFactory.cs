/*
 * Builds declare-active-toggle-program modifiers that all share the one relay given at
 * construction. A single-side modifier is always allowed to declare. A binaural modifier is
 * allowed only when both ear modifiers are. The base class receives the modifier's null instance.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    using Core;
    using Descriptors;
    using Toggle;

    public sealed class DeclareActiveToggleProgramModifierFactory:
        SingleProgramModifierFactoryBase<DeclareActiveToggleProgramModifier, IDeclareActiveToggleProgramModifier>, 
        ISingleSideOnlyProgramModifierFactory<IDeclareActiveToggleProgramModifier>
    {
        private readonly IDeclareActiveToggleProgramRelay _declareActiveToggleProgramRelay;

        public DeclareActiveToggleProgramModifierFactory(IDeclareActiveToggleProgramRelay declareActiveToggleProgramRelay) 
            : base(DeclareActiveToggleProgramModifier.NullInstance)
        {
            _declareActiveToggleProgramRelay = Guard.ArgumentNotNull(declareActiveToggleProgramRelay, "declareActiveToggleProgramRelay");    
        }

        public IDeclareActiveToggleProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            // A single side is always created as able to declare.
            return CreateDeclareActiveToggleProgramModifier(actionSideDescriptor, true);
        }

        protected override IDeclareActiveToggleProgramModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, DeclareActiveToggleProgramModifier left, DeclareActiveToggleProgramModifier right)
        {
            // Combines the flags with logical AND: left true and right false gives false, so the
            // binaural modifier ignores declarations unless both sides can declare.
            return CreateDeclareActiveToggleProgramModifier(actionSideDescriptor, left.CanDeclareActiveToggleProgram && right.CanDeclareActiveToggleProgram);
        }

        private IDeclareActiveToggleProgramModifier CreateDeclareActiveToggleProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, bool canDeclareActiveToggleProgram)
        {
            return new DeclareActiveToggleProgramModifier(actionSideDescriptor, canDeclareActiveToggleProgram, _declareActiveToggleProgramRelay);
        }
    }
}
