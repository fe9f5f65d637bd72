/*
 * Mute snapshot kept by CombinedMuteService: per-side flags plus a derived any-side flag, all
 * false until the first UpdateSettings call.
 */
namespace Norlebex.MobileApps.ModelServices.Services
{
    using Common;

    #region Usings



    #endregion

    #region Class

    public sealed class CombinedMuteSettings : ValidatableSettingsBase, ICombinedMuteSettings
    {
        #region Fields

        private bool _isLeftSideMuted;
        private bool _isRightSideMuted;
        private bool _isAnySideMuted;

        #endregion

        #region Methods

        public bool IsLeftSideMuted
        {
            get { return _isLeftSideMuted; }
        }

        public bool IsRightSideMuted
        {
            get { return _isRightSideMuted; }
        }

        public bool IsAnySideMuted
        {
            get { return _isAnySideMuted; }
        }

        public bool UpdateSettings(bool isValid, bool isLeftSideMuted, bool isRightSideMuted)
        {
            bool settingsValueChanged = false;
            // Validity is updated along with the flags using |=, so each step runs and any single
            // change makes the method return true.
            settingsValueChanged |= UpdateIsValid(isValid);
            settingsValueChanged |= ChangeAndNotify(ref _isLeftSideMuted, isLeftSideMuted, nameof(IsLeftSideMuted));
            settingsValueChanged |= ChangeAndNotify(ref _isRightSideMuted, isRightSideMuted, nameof(IsRightSideMuted));
            // Derived from the arguments rather than the stored fields; left muted and right
            // unmuted gives true, both unmuted gives false.
            settingsValueChanged |= ChangeAndNotify(ref _isAnySideMuted, isLeftSideMuted || isRightSideMuted, nameof(IsAnySideMuted));
            return settingsValueChanged;
        }

        #endregion
    }

    #endregion
}
