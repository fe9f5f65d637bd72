/*
 * Creates the toggle cross-mute modifier, which depends on no hearing-instrument feature. Every
 * request returns a fresh modifier bound to the shared mute relay. That holds for a single side
 * through CreateProgramModifier and for a left/right pair through CreateBinauralProgramModifier.
 * The descriptor and the left and right modifiers are ignored, so merging never fails.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class UnknownToggleProgramCrosMuteModifierFactory : SingleProgramModifierFactoryBase<UnknownToggleProgramCrosMuteModifier, IUnknownToggleProgramCrosMuteModifier>, ISingleSideOnlyProgramModifierFactory<IUnknownToggleProgramCrosMuteModifier>, ISingleProgramModifierFactory<IUnknownToggleProgramCrosMuteModifier>
    {
        private readonly ICrosMuteRelay _crosMuteRelay;

        public UnknownToggleProgramCrosMuteModifierFactory(ICrosMuteRelay crosMuteRelay) : base(UnknownToggleProgramCrosMuteModifier.NullInstance)
        {
            _crosMuteRelay = Guard.ArgumentNotNull(crosMuteRelay, "crosMuteRelay");
        }

        /// <summary>
        /// Needs only the side descriptor, which it does not read. Each call builds a new instance
        /// rather than reusing one.
        /// </summary>
        public IUnknownToggleProgramCrosMuteModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return CreateUnknownToggleProgramCrosMuteModifier();
        }

        /// <summary>
        /// Both existing modifiers are discarded. The result is identical to a single-side
        /// creation.
        /// </summary>
        protected override IUnknownToggleProgramCrosMuteModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, UnknownToggleProgramCrosMuteModifier left, UnknownToggleProgramCrosMuteModifier right)
        {
            return CreateUnknownToggleProgramCrosMuteModifier();
        }

        private IUnknownToggleProgramCrosMuteModifier CreateUnknownToggleProgramCrosMuteModifier()
        {
            return new UnknownToggleProgramCrosMuteModifier(_crosMuteRelay);
        }
    }
}
