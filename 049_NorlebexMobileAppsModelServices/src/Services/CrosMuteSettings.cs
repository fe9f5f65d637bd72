/*
 * Holds the CROS mute state shown to consumers: validity from the settings base, whether muting
 * can be configured, and the CROS and Hi mute flags.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Core.Audiological.Presentation.Services;

    public sealed class CrosMuteSettings : ValidatableSettingsBase, ICrosMuteSettings
    {
        #region fields

        #region properties

        public bool IsConfigurable
        {
            get
            {
                return _isConfigurable;
            }
        }

        public bool IsCrosMuted
        {
            get
            {
                return _isCrosMuted;
            }
        }

        public bool IsHiMuted
        {
            get
            {
                return _isHiMuted;
            }
        }

        #endregion

        private bool _isConfigurable;
        private bool _isCrosMuted;
        private bool _isHiMuted;

        #endregion

        #region methods

        #region public methods

        /// <summary>
        /// Returns true if any of the four values changed. The |= operator does not short-circuit,
        /// so every value is written and notified even after an earlier change. For example,
        /// validity and IsHiMuted changing together are both applied.
        /// </summary>
        public bool Update(bool isValid, bool isConfigurable, bool isCrosMuted, bool isHiMuted)
        {
            var areAnyValuesChanged = false;

            areAnyValuesChanged |= UpdateIsValid(isValid);
            areAnyValuesChanged |= ChangeAndNotify(ref _isConfigurable, isConfigurable, "IsConfigurable");
            areAnyValuesChanged |= ChangeAndNotify(ref _isCrosMuted, isCrosMuted, "IsCrosMuted");
            areAnyValuesChanged |= ChangeAndNotify(ref _isHiMuted, isHiMuted, "IsHiMuted");

            return areAnyValuesChanged;
        }

        #endregion
        
        #endregion
    }
}
