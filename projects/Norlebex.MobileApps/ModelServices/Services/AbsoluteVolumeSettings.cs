using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.ValueRanges;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Contains settings for the Absolute Volume control.
    /// </summary>
    public sealed class AbsoluteVolumeSettings : ValidatableSettingsBase, IAbsoluteVolumeSettings
    {
        /// <summary>
        /// All values are copied from an IStepValueRange and start at zero until the first Update.
        /// </summary>
        private int _maximumStep;
        private int _minimumStep;
        private int _currentStep;
        private int _stepSizeInDb;
        private int _defaultStep;

        /// <summary>
        /// Gets the maximum volume step.
        /// </summary>
        public int MaximumStep
        {
            get { return _maximumStep; }
        }

        /// <summary>
        /// Gets the minimum volume step.
        /// </summary>
        public int MinimumStep
        {
            get { return _minimumStep; }
        }

        /// <summary>
        /// Gets the default volume step.
        /// </summary>
        public int DefaultStep
        {
            get { return _defaultStep; }
        }

        /// <summary>
        /// Gets the current volume step.
        /// </summary>
        public int CurrentStep
        {
            get { return _currentStep; }
        }

        /// <summary>
        /// Gets the step size in decibel.
        /// The steps does not have equal value in db, means 1 dB change from one step size does not map 1 dB
        /// change in other step size
        /// </summary>
        public int StepSizeInDb
        {
            get { return _stepSizeInDb; }
        }

        /// <summary>
        /// Updates the volume values.
        /// </summary>
        /// <param name="isValid">if set to <c>true</c> [is valid].</param>
        /// <param name="stepValueRange">The step value range.</param>
        /// <returns><c>true</c> if the settings changed, <c>false</c> otherwise</returns>
        public bool Update(bool isValid, IStepValueRange stepValueRange)
        {
            var isChanged = false;

            // The |= operator evaluates every step, so each changed property raises its own
            // notification even after an earlier one has already changed.
            isChanged |= UpdateIsValid(isValid);

            // ChangeAndNotify returns whether the field changed. Its result feeds the single
            // changed flag that the service uses to raise SettingsUpdated.
            isChanged |= this.ChangeAndNotify(ref _maximumStep, stepValueRange.MaximumStep, "MaximumStep");
            isChanged |= this.ChangeAndNotify(ref _minimumStep, stepValueRange.MinimumStep, "MinimumStep");
            isChanged |= this.ChangeAndNotify(ref _defaultStep, stepValueRange.DefaultStep, "DefaultStep");
            // CurrentStep is copied as reported and is not clamped to the minimum and maximum
            // here.
            isChanged |= this.ChangeAndNotify(ref _currentStep, stepValueRange.CurrentStep, "CurrentStep");
            // The step size is stored as a whole number of decibels.
            isChanged |= this.ChangeAndNotify(ref _stepSizeInDb, stepValueRange.StepSizeInDb, "StepSizeInDb");

            return isChanged;
        }
    }
}
