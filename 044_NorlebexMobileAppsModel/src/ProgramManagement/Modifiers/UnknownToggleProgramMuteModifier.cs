/*
 * Specialises MuteModifier by always passing true and false as its two fixed constructor flags,
 * and exposes a shared null instance that is built with the private parameterless constructor.
 */
using JetBrains.Annotations;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    public sealed class UnknownToggleProgramMuteModifier : MuteModifier, IUnknownToggleProgramMuteModifier
    {
        private static readonly UnknownToggleProgramMuteModifier NullInstanceBackingValue;

        static UnknownToggleProgramMuteModifier()
        {
            NullInstanceBackingValue = new UnknownToggleProgramMuteModifier();
        }

        [UsedImplicitly]
        private UnknownToggleProgramMuteModifier()
        {
        }

        public UnknownToggleProgramMuteModifier(IProgramModifierActionSideDescriptor actionSideDescriptor,
            IMuteRelay muteRelay)
            : base(actionSideDescriptor, muteRelay, true, false)
        {
        }

        /// <summary>
        /// Created once in the static constructor, so every caller gets the same object.
        /// </summary>
        public static IUnknownToggleProgramMuteModifier NullInstance => NullInstanceBackingValue;

    }
}
