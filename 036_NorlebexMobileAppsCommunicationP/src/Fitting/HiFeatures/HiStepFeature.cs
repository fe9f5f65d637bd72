using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting.HiFeatures
{
    /// <summary>
    /// Abstract class for step Hi-Features
    /// </summary>
    public abstract class HiStepFeature : HiFeature, IHiStepFeature
    {
        /// <summary>
        /// Field that stores the value of <see cref="MinStep"/> property.
        /// </summary>
        private readonly int _minStep;

        /// <summary>
        /// Field that stores the value of <see cref="MaxStep"/> property.
        /// </summary>
        private readonly int _maxStep;

        /// <summary>
        /// Field that stores the value of <see cref="InitialStep"/> property.
        /// </summary>
        private readonly int _initialStep;

        /// <summary>
        /// Field that stores the value of <see cref="StepSize"/> property.
        /// </summary>
        private readonly int _stepSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="HiStepFeature"/> class.
        /// </summary>
        /// <param name="hiFeatureConstraints">The HiFeatureConstraints instance.</param> 
        /// <param name="minStep">The minimum step.</param>
        /// <param name="maxStep">The maximum step.</param>
        /// <param name="initialStep">The initial step.</param>
        /// <param name="stepSize">Size of the step.</param>
        protected HiStepFeature(HiFeatureConstraints hiFeatureConstraints, int minStep, int maxStep, int initialStep, int stepSize)
            : base(hiFeatureConstraints)
        {
            // No ordering check is made, so the constructor accepts minStep greater than maxStep,
            // or an initialStep outside that range.
            _minStep = minStep;
            _maxStep = maxStep;
            _initialStep = initialStep;
            // Stored without validation, so zero or negative sizes are accepted. For example, min
            // 0, max 10, step 2 gives the stops 0, 2, 4, 6, 8 and 10.
            _stepSize = stepSize;
        }

        /// <summary>
        /// Gets the minimum number of steps.
        /// </summary>
        /// <value>
        /// The minimum steps.
        /// </value>
        public int MinStep
        {
            get { return _minStep; }
        }

        /// <summary>
        /// Gets the maximum number of steps.
        /// </summary>
        /// <value>
        /// The maximum steps.
        /// </value>
        public int MaxStep
        {
            get { return _maxStep; }
        }

        /// <summary>
        /// Gets the initial step; the step chosen during fitting.
        /// </summary>
        /// <value>
        /// The initial step.
        /// </value>
        public int InitialStep
        {
            get { return _initialStep; }
        }

        /// <summary>
        /// Gets the size of each step on the scale.
        /// </summary>
        /// <value>
        /// The size of the step.
        /// </value>
        public int StepSize
        {
            get { return _stepSize; }
        }
    }
}
