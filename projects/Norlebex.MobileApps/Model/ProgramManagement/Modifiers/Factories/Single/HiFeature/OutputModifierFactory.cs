/*
 * Builds absolute output modifiers for program management. A single modifier is made from an
 * IOutputFeature, and a binaural modifier is made from a left and right pair. Each single modifier
 * gets the shared volume relay and a step range built from the feature's values. The binaural
 * modifier wraps both side modifiers together with that same relay.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    /// <summary>
    /// Used to generate an absolute output modifier.
    /// </summary>
    public sealed class OutputModifierFactory : SingleHiFeatureProgramModifierFactoryBase<AbsoluteOutputModifier, IAbsoluteOutputModifier, IOutputFeature>,
        ISingleHiFeatureProgramModifierFactory<IAbsoluteOutputModifier>
    {
        private readonly IVolumeRelay _volumeRelay;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputModifierFactory"/> class.
        /// </summary>
        /// <param name="volumeRelay">The volume relay.</param>
        public OutputModifierFactory(IVolumeRelay volumeRelay) : base(AbsoluteOutputModifier.NullInstance)
        {
            _volumeRelay = Guard.ArgumentNotNull(volumeRelay, "volumeRelay");
        }

        /// <inheritdoc />
        public Type HiFeatureType
        {
            get { return typeof(IOutputFeature); }
        }

        /// <inheritdoc />
        protected override IAbsoluteOutputModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IOutputFeature feature)
        {
            return new AbsoluteOutputModifier(actionSideDescriptor, _volumeRelay, CreateStepValueRange(feature));
        }

        /// <inheritdoc />
        protected override IAbsoluteOutputModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, AbsoluteOutputModifier left, AbsoluteOutputModifier right)
        {
            // No compatibility check is made here, unlike the zoom factory; both side modifiers
            // are handed to the synchronized modifier as they are, each with its own step range.
            return new SynchronizedAbsoluteOutputModifier(actionSideDescriptor, _volumeRelay, left, right);
        }

        private static StepValueRange CreateStepValueRange(IOutputFeature outputFeature)
        {
            // Argument order is minimum step, maximum step, step size, then the initial step
            // reported by the feature.
            return new StepValueRange(outputFeature.MinStep, outputFeature.MaxStep, outputFeature.StepSize,
                outputFeature.InitialStep);
        }
    }
}
