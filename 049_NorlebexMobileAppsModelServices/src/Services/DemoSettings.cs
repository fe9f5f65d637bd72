namespace Norlebex.MobileApps.ModelServices.Services
{
    using Norlebex.MobileApps.Core.Audiological;
    using Norlebex.MobileApps.Core.Audiological.Presentation.Services;

    /// <summary>
    /// Settings for demo functionality.
    /// </summary>
    public sealed class DemoSettings : ValidatableSettingsBase, IDemoSettings
    {
        private bool _isDemoEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="DemoSettings" /> class.
        /// </summary>
        /// <param name="isValid">If set to <c>true</c> the settings are considered to be valid</param>
        public DemoSettings(bool isValid)
        {
            // Validity is set once here and never changed by Update, which only touches the demo
            // flag.
            UpdateIsValid(isValid);
        }

        /// <summary>
        /// Gets a value indicating whether the demo is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the demo is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsDemoEnabled
        {
            get { return _isDemoEnabled; }
        }

        /// <summary>
        /// Update the settings.
        /// </summary>
        /// <param name="isDemoEnabled">If <c>true</c> the demo gets enabled.</param>
        /// <returns><c>true</c> if at least one property has been changed, <c>false</c> otherwise</returns>
        public bool Update(bool isDemoEnabled)
        {
            var isChanged = false;
            // Accumulates with |= so more properties can be added without losing an earlier change
            // result.
            isChanged |= ChangeAndNotify(ref _isDemoEnabled, isDemoEnabled, "IsDemoEnabled");
            return isChanged;
        }
    }
}
