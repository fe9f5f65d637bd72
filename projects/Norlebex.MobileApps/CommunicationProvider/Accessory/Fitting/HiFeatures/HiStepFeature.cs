/*
 * Base for features set on an integer step scale. It holds the lowest and highest step, the
 * starting step and the step size, while HiFeature keeps the constraints. The constructor stores
 * the four numbers unchecked, so MinStep not exceeding MaxStep and InitialStep lying in that span
 * rest on the caller.
 */
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    public abstract class HiStepFeature : HiFeature, IHiStepFeature
    {
        private readonly int _minStep;
        private readonly int _maxStep;
        private readonly int _initialStep;
        private readonly int _stepSize;

        protected HiStepFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize) : base(hiFeatureConstraints)
        {
            _minStep = minStep;
            _maxStep = maxStep;
            _initialStep = initialStep;
            _stepSize = stepSize;
        }

        public int MinStep
        {
            get { return _minStep; }
        }

        public int MaxStep
        {
            get { return _maxStep; }
        }

        public int InitialStep
        {
            get { return _initialStep; }
        }

        public int StepSize
        {
            get { return _stepSize; }
        }
    }
}
