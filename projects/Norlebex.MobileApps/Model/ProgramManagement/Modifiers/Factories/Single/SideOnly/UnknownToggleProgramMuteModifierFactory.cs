using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Factory for creating program modifiers of type <see cref="IUnknownToggleProgramMuteModifier"/>.
    /// </summary>
    public sealed class UnknownToggleProgramMuteModifierFactory : SingleProgramModifierFactoryBase<UnknownToggleProgramMuteModifier, IUnknownToggleProgramMuteModifier>, ISingleSideOnlyProgramModifierFactory<IUnknownToggleProgramMuteModifier>
    {
        private readonly IMuteRelay _muteRelay;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="muteRelay"><see cref="IMuteRelay"/>.</param>
        public UnknownToggleProgramMuteModifierFactory(IMuteRelay muteRelay)
            : base(UnknownToggleProgramMuteModifier.NullInstance)
        {
            // The relay is checked once here, so every modifier this factory creates gets the same
            // non-null mute relay.
            _muteRelay = Guard.ArgumentNotNull(muteRelay, "muteRelay");
        }

        /// <summary>
        /// Creates the modifier defined by type parameter <typeparamref name="TProgramModifier"/> based on the specified parameters.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing deveice sides the modifier should represent.</param>
        /// <returns>
        /// The created modifier instance.
        /// </returns>
        public IUnknownToggleProgramMuteModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            return CreateUnknownToggleProgramMuteModifier(actionSideDescriptor);
        }

        /// <summary>
        /// Implementation-specific method to create the class type instance to be returned by <see cref="CreateProgramModifier(IProgramModifierActionSideDescriptor)"/>.
        /// </summary>
        /// <param name="actionSideDescriptor">The <see cref="IProgramModifierActionSideDescriptor" />.</param>
        /// <param name="left">The instance to use for the left side.</param>
        /// <param name="right">The instance to use for the right side.</param>
        /// <returns>
        /// Instance of class type <typeparamref name="TProgramModifier" />.
        /// </returns>
        protected override IUnknownToggleProgramMuteModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, UnknownToggleProgramMuteModifier left, UnknownToggleProgramMuteModifier right)
        {
            // The binaural path ignores the left and right instances and builds one new modifier
            // from the side descriptor alone, so no state is carried over from either side.
            return CreateUnknownToggleProgramMuteModifier(actionSideDescriptor);
        }

        /// <summary>
        /// Both the single and the binaural path go through here, so a change to construction
        /// applies to both.
        /// </summary>
        private IUnknownToggleProgramMuteModifier CreateUnknownToggleProgramMuteModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new UnknownToggleProgramMuteModifier(actionSideDescriptor, _muteRelay);
        }
    }
}
