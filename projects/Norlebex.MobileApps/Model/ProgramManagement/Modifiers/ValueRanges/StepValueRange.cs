/*
 * Holds an integer step range with a minimum, maximum and default step, a per-step size in dB, and
 * a current step that can be changed. The public constructor checks the bounds before any field is
 * set, so a range built that way has minimum ≤ default ≤ maximum and starts at the default.
 * ResetState moves the current step back to the default. A shared all-zero instance marked invalid
 * represents the absence of a range, and IsValid lets callers tell it apart from a real one.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges
{
    public sealed class StepValueRange : IStepValueRange
    {
        /// <summary>
        /// False only for the shared NullInstance; every range built through the public constructor
        /// sets it to true.
        /// </summary>
        private readonly bool _isValid;
        private readonly int _minimumStep;
        private readonly int _maximumStep;
        private readonly int _defaultStep;
        private readonly int _stepSizeInDb;
        private int _currentStep;

        private static readonly StepValueRange NullInstanceBackingField;

        static StepValueRange()
        {
            // Built once in the static constructor, so every read of NullInstance returns the same
            // object.
            NullInstanceBackingField = new StepValueRange();
        }

        private StepValueRange()
        {
            _isValid = false;
            _minimumStep = 0;
            _maximumStep = 0;
            _stepSizeInDb = 0;
            _defaultStep = 0;
            CurrentStep = 0;
        }

        public StepValueRange(int minimumStep, int maximumStep, int stepSizeInDb, int defaultStep)
        {
            // The range is checked before the default, so a reversed range reports that error
            // rather than an out-of-range default; for example (5, 2, _, 3) throws "Invalid range
            // [5-2]".
            EnsureValidRange(minimumStep, maximumStep);
            EnsureDefaultIsInRange(minimumStep, maximumStep, defaultStep);

            _isValid = true;
            _minimumStep = minimumStep;
            _maximumStep = maximumStep;
            _stepSizeInDb = stepSizeInDb;
            _defaultStep = defaultStep;
            CurrentStep = defaultStep;
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        public int MaximumStep
        {
            get { return _maximumStep; }
        }

        public int MinimumStep
        {
            get { return _minimumStep; }
        }

        public int DefaultStep
        {
            get { return _defaultStep; }
        }

        public int StepSizeInDb
        {
            get { return _stepSizeInDb; }
        }

        public int CurrentStep
        {
            get { return _currentStep; }
            set { _currentStep = value; }
        }

        public void ResetState()
        {
            CurrentStep = DefaultStep;
        }

        private static void EnsureDefaultIsInRange(int minimumStep, int maximumStep, int defaultStep)
        {
            // Both bounds are inclusive: for a range of 0 to 10, a default of 0 or 10 passes and
            // 11 throws.
            if (defaultStep < minimumStep || defaultStep > maximumStep) {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "Invalid default step - {0} must be within the range [{1}-{2}].",
                    defaultStep, minimumStep, maximumStep));
            }
        }

        private static void EnsureValidRange(int minimumStep, int maximumStep)
        {
            if (minimumStep > maximumStep) {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "Invalid range [{0}-{1}].",
                    minimumStep, maximumStep));
            }
        }

        public static StepValueRange NullInstance
        {
            get { return NullInstanceBackingField; }
        }
    }
}
