using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    /// <summary>
    /// Factory for creating program modifiers of type <see cref="IStreamingProgramStartupToggleProgramActivationModifier"/>.
    /// </summary>
    public sealed class StreamingProgramStartupToggleProgramActivationModifierFactory : SingleProgramModifierFactoryBase<StreamingProgramStartupToggleProgramActivationModifier, IStreamingProgramStartupToggleProgramActivationModifier>, ISingleSideOnlyProgramModifierFactory<IStreamingProgramStartupToggleProgramActivationModifier>
    {
        private readonly ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> _activationModifierFactory;
        private readonly ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier> _startupActivationModifierFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public StreamingProgramStartupToggleProgramActivationModifierFactory(ISingleSideOnlyProgramModifierFactory<IStartupToggleProgramActivationModifier> startupToggleProgramActivationModifierFactory, ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> streamingProgramActivationModifierFactory)
            : base(StreamingProgramStartupToggleProgramActivationModifier.NullInstance)
        {
            _activationModifierFactory = Guard.ArgumentNotNull(streamingProgramActivationModifierFactory, "streamingProgramActivationModifierFactory");
            // The parameters come in the opposite order to the fields they fill, so take care when
            // reordering or renaming them.
            _startupActivationModifierFactory = Guard.ArgumentNotNull(startupToggleProgramActivationModifierFactory, "startupToggleProgramActivationModifierFactory");
        }

        /// <summary>
        /// Creates the modifier defined by type parameter <typeparamref name="TProgramModifier"/> based on the specified parameters.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing device sides the modifier should represent.</param>
        /// <returns>
        /// The created modifier instance.
        /// </returns>
        public IStreamingProgramStartupToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            // The startup modifier is created first and passed in first, because the composite
            // treats its first component as the startup part and its second as the streaming part.
            var startupToggleProgramActivationModifier = _startupActivationModifierFactory.CreateProgramModifier(actionSideDescriptor);
            var streamingProgramActivationModifier = _activationModifierFactory.CreateProgramModifier(actionSideDescriptor);
            return new StreamingProgramStartupToggleProgramActivationModifier(startupToggleProgramActivationModifier, streamingProgramActivationModifier);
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
        protected override IStreamingProgramStartupToggleProgramActivationModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, StreamingProgramStartupToggleProgramActivationModifier left, StreamingProgramStartupToggleProgramActivationModifier right)
        {
            // Each component is merged by its own factory from the matching parts of the left and
            // right composites, so each part keeps its own binaural rules.
            var startupToggleProgramActivationModifier = _startupActivationModifierFactory.CreateBinauralProgramModifier(actionSideDescriptor, left.StartupToggleProgramActivationModifier, right.StartupToggleProgramActivationModifier);
            var streamingProgramActivationModifier = _activationModifierFactory.CreateBinauralProgramModifier(actionSideDescriptor, left.StreamingProgramActivationModifier, right.StreamingProgramActivationModifier);
            return new StreamingProgramStartupToggleProgramActivationModifier(startupToggleProgramActivationModifier, streamingProgramActivationModifier);
        }
    }
}
