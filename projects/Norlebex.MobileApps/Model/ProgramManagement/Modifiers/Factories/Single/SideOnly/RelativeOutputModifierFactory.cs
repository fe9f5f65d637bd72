using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Factory for creating program modifiers of type <see cref="IRelativeOutputModifier"/>.
    /// </summary>
    public sealed class RelativeOutputModifierFactory : SingleProgramModifierFactoryBase<RelativeOutputModifier, IRelativeOutputModifier>, ISingleSideOnlyProgramModifierFactory<IRelativeOutputModifier>
    {
        private readonly IVolumeRelay _volumeRelay;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="volumeRelay"><see cref="IVolumeRelay"/>.</param>
        public RelativeOutputModifierFactory(IVolumeRelay volumeRelay)
            : base(RelativeOutputModifier.NullInstance)
        {
            // The relay is checked once here, so every modifier this factory creates shares the
            // same non-null volume relay.
            _volumeRelay = Guard.ArgumentNotNull(volumeRelay, "volumeRelay");
        }

        /// <summary>
        /// Creates the modifier defined by type parameter <typeparamref name="TProgramModifier"/> based on the specified parameters.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing deveice sides the modifier should represent.</param>
        /// <returns>
        /// The created modifier instance.
        /// </returns>
        public IRelativeOutputModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            return CreateRelativeOutputModifier(actionSideDescriptor);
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
        protected override IRelativeOutputModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, RelativeOutputModifier left, RelativeOutputModifier right)
        {
            // The left and right instances are not used; the merged modifier is built from the
            // side descriptor and the shared relay only.
            return CreateRelativeOutputModifier(actionSideDescriptor);
        }

        /// <summary>
        /// This is the only place that constructs the modifier, for both the single and the
        /// binaural path.
        /// </summary>
        private IRelativeOutputModifier CreateRelativeOutputModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            return new RelativeOutputModifier(actionSideDescriptor, _volumeRelay);
        }
    }
}
