/*
 * Forwards a toggle program to a relay that declares it active. A shared null instance, built once
 * in the static constructor, has no relay and its declare flag is false. Real instances get the
 * flag from their factory. DeclareActiveToggleProgram passes the program to the relay only when
 * the modifier is available, the flag is set and the descriptor is an IToggleProgram. In every
 * other case the call is ignored silently.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class DeclareActiveToggleProgramModifier :
        ConnectedRelayModifierBase<IDeclareActiveToggleProgramRelay>,
        IDeclareActiveToggleProgramModifier

    {
        #region Construction

        static DeclareActiveToggleProgramModifier()
        {
            // Uses the private constructor, so the base marks this instance Unsupported and it
            // never subscribes to a relay.
            NullInstanceBackingField = new DeclareActiveToggleProgramModifier();
        }

        private DeclareActiveToggleProgramModifier()
        {
            _canDeclareActiveToggleProgram = false;
        }

        public DeclareActiveToggleProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, bool canDeclareActiveToggleProgram, IDeclareActiveToggleProgramRelay declareActiveToggleProgramRelay)
            : base(declareActiveToggleProgramRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            _canDeclareActiveToggleProgram = canDeclareActiveToggleProgram;
        }
        #endregion

        #region IDeclareActiveToggleProgramModifier

        public bool CanDeclareActiveToggleProgram
        {
            get { return _canDeclareActiveToggleProgram; }
        }

        public void DeclareActiveToggleProgram(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Don't own toggle program descriptor, no public methods
            IToggleProgram toggleProgram = toggleProgramDescriptor as IToggleProgram;
            // A descriptor that does not implement IToggleProgram becomes null after the cast and
            // is dropped without an error.
            if (IsAvailable && CanDeclareActiveToggleProgram && toggleProgram != null)
            {

                Relay.DeclareActiveToggleProgram(toggleProgram);
            }
        }

        #endregion

        #region IProgramModifier

        public static IDeclareActiveToggleProgramModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        #endregion

        #region Members

        private static readonly DeclareActiveToggleProgramModifier NullInstanceBackingField;
        private readonly bool _canDeclareActiveToggleProgram;
        #endregion
    }
}
