/*
 * Holds one ear's absolute volume state, copied from a modifier's step value range, together with
 * the validity flag kept by the settings base.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core.Audiological.Presentation.Services;
    using Model.ProgramManagement.Modifiers.ValueRanges;

    /// <summary>
    /// Consumers can only read the values through the properties; Update is the only writer of the
    /// backing fields.
    /// </summary>
    public sealed class AbsoluteVolumeSettings : ValidatableSettingsBase, IAbsoluteVolumeSettings
    {
        #region fields

        #region properties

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

        public int CurrentStep
        {
            get { return _currentStep; }
        }

        public int StepSizeInDb
        {
            get { return _stepSizeInDb; }
        }

        #endregion

        private int _maximumStep;
        private int _minimumStep;
        private int _currentStep;
        private int _stepSizeInDb;
        private int _defaultStep;

        #endregion

        #region methods

        /// <summary>
        /// Copies the validity flag and the five step values, and returns true if any of them
        /// changed. The non-short-circuiting |= means every field is still written and notified
        /// after an earlier one has already reported a change. For example, a new maximum and a new
        /// current step are both applied.
        /// </summary>
        public bool Update(bool isValid, IStepValueRange stepValueRange)
        {
            var areAnyValuesChanged = false;

            areAnyValuesChanged |= UpdateIsValid(isValid);
            areAnyValuesChanged |= ChangeAndNotify(ref _maximumStep, stepValueRange.MaximumStep, "MaximumStep");
            areAnyValuesChanged |= ChangeAndNotify(ref _minimumStep, stepValueRange.MinimumStep, "MinimumStep");
            areAnyValuesChanged |= ChangeAndNotify(ref _defaultStep, stepValueRange.DefaultStep, "DefaultStep");
            areAnyValuesChanged |= ChangeAndNotify(ref _currentStep, stepValueRange.CurrentStep, "CurrentStep");
            areAnyValuesChanged |= ChangeAndNotify(ref _stepSizeInDb, stepValueRange.StepSizeInDb, "StepSizeInDb");

            return areAnyValuesChanged;
        }

        #endregion
    }
}
