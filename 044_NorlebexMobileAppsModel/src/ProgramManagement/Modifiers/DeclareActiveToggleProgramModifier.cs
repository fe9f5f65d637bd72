/*
 * Lets a caller declare which toggle program is active by forwarding it to a relay. This is gated
 * by a capability flag fixed at construction and by the base class's IsAvailable. A shared null
 * instance, built with the flag false, serves as a do-nothing default.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using Common.Modifiers;
    using Core;
    using Descriptors;
    using Toggle;

    public sealed class DeclareActiveToggleProgramModifier : ConnectedRelayModifierBase<IDeclareActiveToggleProgramRelay>, IDeclareActiveToggleProgramModifier
    {
        /// <summary>
        /// Built through the private constructor, so its flag is false and
        /// DeclareActiveToggleProgram returns at once for it.
        /// </summary>
        private static readonly DeclareActiveToggleProgramModifier NullInstanceBackingField = new DeclareActiveToggleProgramModifier();

        public static IDeclareActiveToggleProgramModifier NullInstance
        {
            get { return NullInstanceBackingField; }
        }

        private readonly bool _canDeclareActiveToggleProgram;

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

        public bool CanDeclareActiveToggleProgram
        {
            get { return _canDeclareActiveToggleProgram; }
        }

        public void DeclareActiveToggleProgram(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            // Both checks must pass; otherwise the call is ignored with no error raised.
            if (!IsAvailable || !CanDeclareActiveToggleProgram)
            {
                return;
            }

            // Only descriptors that are also IToggleProgram reach the relay; any other descriptor,
            // or null, falls through without action.
            var toggleProgram = toggleProgramDescriptor as IToggleProgram;

            if (toggleProgram != null)
            {
                Relay.DeclareActiveToggleProgram(toggleProgram);
            }
        }
    }
}
