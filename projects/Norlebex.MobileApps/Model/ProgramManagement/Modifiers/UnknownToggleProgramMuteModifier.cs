/*
 * Mute modifier whose behaviour comes entirely from MuteModifier, configured through fixed boolean
 * arguments to the base constructor. It also offers a shared null instance built without a
 * descriptor or relay.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

    public sealed class UnknownToggleProgramMuteModifier : MuteModifier, IUnknownToggleProgramMuteModifier
    {
        private static readonly UnknownToggleProgramMuteModifier NullInstanceBackingValue = new UnknownToggleProgramMuteModifier();

        private UnknownToggleProgramMuteModifier()
        {
        }

        /// <summary>
        /// The action side descriptor and relay go to the base unchanged, together with the fixed
        /// values true and false.
        /// </summary>
        public UnknownToggleProgramMuteModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IMuteRelay muteRelay)
            : base(actionSideDescriptor, muteRelay, true, false)
        {
        }

        public static IUnknownToggleProgramMuteModifier NullInstance
        {
            get { return NullInstanceBackingValue; }
        }
    }
}
