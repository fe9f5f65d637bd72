/*
 * Builds cross-balance program modifiers and gives each one the same balance relay held by this
 * factory. CreateModifier turns one side's cross feature into a StepValueRange plus a mic-mute
 * flag. CreateBinauralProgramModifier merges a left and a right modifier into one. If their ranges
 * disagree, it logs the mismatch and returns the null instance instead. The explicit interface
 * method accepts a plain IHiFeature and forwards it to the inherited CreateProgramModifier.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature
{
    public sealed class CrosBalanceModifierFactory : SingleHiFeatureProgramModifierFactoryBase<CrosBalanceModifier, ICrosBalanceModifier, ICrosFeature>, ISingleHiFeatureProgramModifierFactory<ICrosBalanceModifier>, ISingleProgramModifierFactory<ICrosBalanceModifier>
    {
        private readonly ICrosBalanceRelay _crosBalanceRelay;

        public CrosBalanceModifierFactory(ICrosBalanceRelay crosBalanceRelay) : base(CrosBalanceModifier.NullInstance)
        {
            _crosBalanceRelay = Guard.ArgumentNotNull(crosBalanceRelay, "crosBalanceRelay");
        }

        /// <summary>
        /// The merged modifier may mute the mic if either side can. For example, left false and
        /// right true gives true. The ranges must match exactly, or the null instance is returned.
        /// </summary>
        protected override ICrosBalanceModifier CreateBinauralProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, CrosBalanceModifier left, CrosBalanceModifier right)
        {
            if (Incompatible(left, right))
            {
                LogService.Log(this, LogSeverity.Info, "Left and Right CrosBalanceModifier has different StepValueRange.", default(CallerInformationSeparator), "CreateBinauralProgramModifier");

                // let the caller know about incompatibility.
                return CrosBalanceModifier.NullInstance;
            }

            // The new range copies only the left side's minimum, maximum, step size and default,
            // which equal the right side's once the check above passes. CurrentStep is not passed
            // on.
            return CreateCrosBalanceModifier(new StepValueRange(left.StepValueRange.MinimumStep, left.StepValueRange.MaximumStep, left.StepValueRange.StepSizeInDb, left.StepValueRange.DefaultStep), left.CanMicBeMuted || right.CanMicBeMuted);
        }

        protected override ICrosBalanceModifier CreateModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, ICrosFeature feature)
        {
            return CreateCrosBalanceModifier(CreateStepValueRange(feature), feature.CanMicBeMuted);
        }

        public Type HiFeatureType => typeof(ICrosFeature);

        /// <summary>
        /// Returns true if any of the five range fields differ. CurrentStep is one of them, so two
        /// sides with identical bounds but different current steps still count as incompatible.
        /// </summary>
        private bool Incompatible(CrosBalanceModifier left, CrosBalanceModifier right)
        {
            return !(left.StepValueRange.MinimumStep == right.StepValueRange.MinimumStep
                    && left.StepValueRange.MaximumStep == right.StepValueRange.MaximumStep
                    && left.StepValueRange.StepSizeInDb == right.StepValueRange.StepSizeInDb
                    && left.StepValueRange.DefaultStep == right.StepValueRange.DefaultStep
                    && left.StepValueRange.CurrentStep == right.StepValueRange.CurrentStep);
        }

        private StepValueRange CreateStepValueRange(ICrosFeature feature)
        {
            // Maps the feature's MinStep, MaxStep, StepSize and InitialStep to the range's
            // minimum, maximum, step size in dB and default step, in that order.
            return new StepValueRange(feature.MinStep, feature.MaxStep, feature.StepSize, feature.InitialStep);
        }

        private ICrosBalanceModifier CreateCrosBalanceModifier(StepValueRange stepValueRange, bool canMicBeMuted)
        {
            return new CrosBalanceModifier(_crosBalanceRelay, stepValueRange, canMicBeMuted);
        }

        /// <summary>
        /// Lets callers that only hold an IHiFeature reach the inherited CreateProgramModifier
        /// through the interface.
        /// </summary>
        ICrosBalanceModifier ISingleHiFeatureProgramModifierFactory<ICrosBalanceModifier>.CreateProgramModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IHiFeature hiFeature)
        {
            return CreateProgramModifier(actionSideDescriptor, hiFeature);
        }
    }
}
