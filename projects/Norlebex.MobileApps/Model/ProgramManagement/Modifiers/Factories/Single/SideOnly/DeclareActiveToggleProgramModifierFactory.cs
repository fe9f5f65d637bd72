/*
 * Builds DeclareActiveToggleProgramModifier instances that all share the single relay given to the
 * constructor. A single-side request always gets a modifier that is allowed to declare. A binaural
 * request merges the left and right side modifiers and allows declaring only when both sides allow
 * it. The modifier's shared null instance goes to the base factory, which presumably uses it when
 * no real modifier applies.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class DeclareActiveToggleProgramModifierFactory : SingleProgramModifierFactoryBase<DeclareActiveToggleProgramModifier, IDeclareActiveToggleProgramModifier>, 
        ISingleSideOnlyProgramModifierFactory<IDeclareActiveToggleProgramModifier>
    {
        #region Construction

        public DeclareActiveToggleProgramModifierFactory(IDeclareActiveToggleProgramRelay declareActiveToggleProgramRelay) 
            : base(DeclareActiveToggleProgramModifier.NullInstance)
        {
            _declareActiveToggleProgramRelay = Guard.ArgumentNotNull(declareActiveToggleProgramRelay, "declareActiveToggleProgramRelay");
        }
        #endregion

        #region ISingleSideOnlyProgramModifierFactory<IDeclareActiveToggleProgramModifier>

        public IDeclareActiveToggleProgramModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            
            // Single-side modifiers are always created with declaring allowed.
            return CreateDeclareActiveToggleProgramModifier(actionSideDescriptor, true);
        }
        #endregion

        #region Base Overrides

        protected override IDeclareActiveToggleProgramModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, DeclareActiveToggleProgramModifier left, DeclareActiveToggleProgramModifier right)
        {
            // The flags are combined with a logical AND. For example, left true and right false
            // give false, so the binaural modifier will ignore DeclareActiveToggleProgram calls.
            return CreateDeclareActiveToggleProgramModifier(
                actionSideDescriptor, 
                left.CanDeclareActiveToggleProgram && right.CanDeclareActiveToggleProgram);
        }
        #endregion

        #region Helper methods

        private IDeclareActiveToggleProgramModifier CreateDeclareActiveToggleProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, bool canDeclareActiveToggleProgram)
        {
            return new DeclareActiveToggleProgramModifier(actionSideDescriptor, 
                canDeclareActiveToggleProgram, 
                _declareActiveToggleProgramRelay);
        }
        #endregion

        #region Members

        /// <summary>
        /// Passed to every modifier this factory creates, so all of them declare through the same
        /// relay.
        /// </summary>
        private readonly IDeclareActiveToggleProgramRelay _declareActiveToggleProgramRelay;
        #endregion

    }
}
