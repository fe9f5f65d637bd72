using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Contains settings for the CROS MUTE feature.
    /// </summary>
    public sealed class CrosMuteSettings : ValidatableSettingsBase, ICrosMuteSettings
    {
        /// <summary>
        /// All flags start false until the service's first Update, so a new instance reports not
        /// configurable and not muted.
        /// </summary>
        private bool _isConfigurable;
        private bool _isCrosMuted;
        private bool _isHiMuted;

        /// <summary>
        /// Determines whether the setting are valid and the CROS Mute can be configured.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is configurable; otherwise, <c>false</c>.
        /// </value>
        public bool IsConfigurable
        {
            get { return _isConfigurable; }
        }

        /// <summary>
        /// Determines whether the CROS side is muted.
        /// </summary>
        public bool IsCrosMuted
        {
            get { return _isCrosMuted; }
        }

        /// <summary>
        /// Determines whether the Hi side is muted.
        /// </summary>
        public bool IsHiMuted
        {
            get { return _isHiMuted; }
        }

        /// <summary>
        /// Updates the specified values which should be set based on modifier values.
        /// </summary>
        /// <param name="isValid">if set to <c>true</c> settings are valid.</param>
        /// <param name="isConfigurable">if set to <c>true</c> can be configured.</param>
        /// <param name="isCrosMuted">if set to <c>true</c> cros side is muted.</param>
        /// <param name="isHiMuted">if set to <c>true</c> hi side is muted.</param>
        /// <returns>
        /// <c>true</c> if the settings changed; otherwise, <c>false</c>.
        /// </returns>
        public bool Update(bool isValid, bool isConfigurable, bool isCrosMuted, bool isHiMuted)
        {
            var isChanged = false;

            // Each field is compared with |=, so every changed property raises its own
            // notification. The combined result tells the service whether to raise
            // SettingsUpdated.
            isChanged |= UpdateIsValid(isValid);
            // IsConfigurable is stored independently of validity, so it can be true while the
            // settings are invalid.
            isChanged |= this.ChangeAndNotify(ref _isConfigurable, isConfigurable, "IsConfigurable");
            isChanged |= this.ChangeAndNotify(ref _isCrosMuted, isCrosMuted, "IsCrosMuted");
            isChanged |= this.ChangeAndNotify(ref _isHiMuted, isHiMuted, "IsHiMuted");

            return isChanged;
        }
    }
}
