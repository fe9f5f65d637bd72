/*
 * Builds a composite modifier from two inner factories, one for absolute toggle activation and one
 * for streaming activation. A single-side request asks each inner factory for a modifier for the
 * same descriptor and pairs the two results. A binaural request takes the matching parts from the
 * left and right composites, has each inner factory merge its own pair, and pairs the merged
 * results. The composite's null instance is handed to the base factory.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly
{
    public sealed class StreamingProgramAbsoluteToggleProgramActivationModifierFactory :
        SingleProgramModifierFactoryBase<StreamingProgramAbsoluteToggleProgramActivationModifier, IStreamingProgramAbsoluteToggleProgramActivationModifier>,
        ISingleSideOnlyProgramModifierFactory<IStreamingProgramAbsoluteToggleProgramActivationModifier>
    {
        #region Construction

        public StreamingProgramAbsoluteToggleProgramActivationModifierFactory(
            ISingleSideOnlyProgramModifierFactory<IAbsoluteToggleProgramActivationModifier> toggleModifierFactory, 
            ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> streamModifier)
            : base(StreamingProgramAbsoluteToggleProgramActivationModifier.NullInstance)
        {
            _toggleModifierFactory = Guard.ArgumentNotNull(toggleModifierFactory, "toggleModifierFactory");
            // Despite its name, the streamModifier parameter is a factory, and it is stored as
            // one.
            _streamModifierFactory = Guard.ArgumentNotNull(streamModifier, "streamModifier");
        }

        public IStreamingProgramAbsoluteToggleProgramActivationModifier CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor)
        {    
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");

            // The toggle part is created first, then the streaming part. Both get the same
            // descriptor, so the two halves target the same side.
            IAbsoluteToggleProgramActivationModifier absoluteToggleProgramActivationModifier =
                _toggleModifierFactory.CreateProgramModifier(actionSideDescriptor);
            IStreamingProgramActivationModifier streamingProgramActivationModifier =
                _streamModifierFactory.CreateProgramModifier(actionSideDescriptor);

            return new StreamingProgramAbsoluteToggleProgramActivationModifier(
                absoluteToggleProgramActivationModifier, 
                streamingProgramActivationModifier);
        }

        protected override IStreamingProgramAbsoluteToggleProgramActivationModifier CreateBinauralProgramModifier(
            IProgramModifierActionSideDescriptor actionSideDescriptor, 
            StreamingProgramAbsoluteToggleProgramActivationModifier left, 
            StreamingProgramAbsoluteToggleProgramActivationModifier right)
        {
            // Each inner factory merges only its own kind of part, so its own rule for combining
            // left and right applies. The toggle parts of left and right go to the toggle factory.
            IAbsoluteToggleProgramActivationModifier absoluteToggleProgramActivationModifier =
                _toggleModifierFactory.CreateBinauralProgramModifier(actionSideDescriptor, left.AbsoluteToggleProgramActivationModifier, right.AbsoluteToggleProgramActivationModifier);
            IStreamingProgramActivationModifier streamingProgramActivationModifier =
                _streamModifierFactory.CreateBinauralProgramModifier(actionSideDescriptor, left.StreamingProgramActivationModifier, right.StreamingProgramActivationModifier);

            // A new composite is returned. The left and right composites are not reused.
            return new StreamingProgramAbsoluteToggleProgramActivationModifier(
                absoluteToggleProgramActivationModifier,
                streamingProgramActivationModifier);
        }

        #endregion

        #region Members

        private readonly ISingleSideOnlyProgramModifierFactory<IAbsoluteToggleProgramActivationModifier> _toggleModifierFactory;
        private readonly ISingleSideOnlyProgramModifierFactory<IStreamingProgramActivationModifier> _streamModifierFactory;
        #endregion
    }
}
