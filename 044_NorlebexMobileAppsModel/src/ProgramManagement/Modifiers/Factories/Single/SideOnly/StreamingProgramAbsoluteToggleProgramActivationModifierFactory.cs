/*
 * Builds a combined modifier that pairs an absolute toggle program activation modifier with a
 * streaming program activation modifier, each made by its own injected side-only factory. For one
 * side, both inner factories receive the same descriptor. For binaural, each inner factory merges
 * its own halves of the left and right combined modifiers. The binaural pairing therefore follows
 * whatever rules each inner factory applies to its half.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    using Core;
    using Descriptors;
    using Internal;

    public sealed class StreamingProgramAbsoluteToggleProgramActivationModifierFactory : 
        SingleProgramModifierFactoryBase<StreamingProgramAbsoluteToggleProgramActivationModifier, IStreamingProgramAbsoluteToggleProgramActivationModifier>,
        ISingleSideOnlyProgramModifierFactory<IStreamingProgramAbsoluteToggleProgramActivationModifier>
    {
        /// <summary>
        /// Source of the toggle half for both single-side creation and binaural merging.
        /// </summary>
        private readonly ISingleSideOnlyProgramModifierFactory<IAbsoluteToggleProgramActivationModifier> _toggleModifierFactory;
        /// <summary>
        /// Source of the streaming half, used the same way as the toggle factory.
        /// </summary>
        private readonly ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> _streamModifierFactory;

        public StreamingProgramAbsoluteToggleProgramActivationModifierFactory(
            ISingleSideOnlyProgramModifierFactory<IAbsoluteToggleProgramActivationModifier> toggleModifierFactory,
            ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> streamModifier) 
            : base(StreamingProgramAbsoluteToggleProgramActivationModifier.NullInstance)
        {
            _toggleModifierFactory = Guard.ArgumentNotNull(toggleModifierFactory, "toggleModifierFactory");
            _streamModifierFactory = Guard.ArgumentNotNull(streamModifier, "streamModifier");
        }

        public IStreamingProgramAbsoluteToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            // The toggle half is created before the streaming half, and both get the same
            // descriptor so they target the same side.
            var toggleModifier = _toggleModifierFactory.CreateProgramModifier(actionSideDescriptor);
            var streamModifier = _streamModifierFactory.CreateProgramModifier(actionSideDescriptor);

            return new StreamingProgramAbsoluteToggleProgramActivationModifier(toggleModifier, streamModifier);
        }

        protected override IStreamingProgramAbsoluteToggleProgramActivationModifier CreateBinauralProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor,
            StreamingProgramAbsoluteToggleProgramActivationModifier left,
            StreamingProgramAbsoluteToggleProgramActivationModifier right)
        {
            // Unpacks the left and right combined modifiers into their toggle halves and lets the
            // toggle factory merge them; the stream halves are merged the same way below.
            var toggleModifier = _toggleModifierFactory.CreateBinauralProgramModifier(
                actionSideDescriptor, 
                left.AbsoluteToggleProgramActivationModifier, 
                right.AbsoluteToggleProgramActivationModifier);

            var streamModifier = _streamModifierFactory.CreateBinauralProgramModifier(
                actionSideDescriptor, 
                left.StreamingProgramActivationModifier, 
                right.StreamingProgramActivationModifier);

            // The merged halves are wrapped in a new combined modifier, so the binaural result has
            // the same shape as a single-side one.
            return new StreamingProgramAbsoluteToggleProgramActivationModifier(toggleModifier, streamModifier);
        }
    }
}
