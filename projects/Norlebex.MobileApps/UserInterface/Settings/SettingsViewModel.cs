/*
 * Backs the main settings screen. It exposes translations and the app version settings, and
 * switches the remote control between standard and advanced mode through two commands. Each
 * command logs an analytics event and then stores the chosen mode. The current mode is read back
 * from storage whenever the view asks for it.
 */
using Norlebex.MobileApps.AppService;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.Settings
{
    public sealed class SettingsViewModel : ViewModelBase
    {
        readonly IAppVersionService _appVersionService;
        readonly IStorage _storage;
        readonly ITranslationManager _translationManager;
        /// <summary>
        /// The two mode commands are kept as Command fields but exposed only as ICommand.
        /// </summary>
        readonly Command _setRemoteControlAdvancedModeCommand;
        readonly Command _setRemoteControlStandardModeCommand;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        public SettingsViewModel(IStorage storage, ITranslationManager translationManager, IAppVersionService appVersionService,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _storage = Guard.ArgumentNotNull(storage, nameof(storage));
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _appVersionService = Guard.ArgumentNotNull(appVersionService, nameof(appVersionService));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));
            // Both commands can always execute, so the view can issue either one at any time, even
            // when that mode is already set.
            _setRemoteControlStandardModeCommand = new Command(SetRemoteControlStandardModeCommandExecute, SetRemoteControlStandardModeCommandCanExecute);
            _setRemoteControlAdvancedModeCommand = new Command(SetRemoteControlAdvancedModeCommandExecute, SetRemoteControlAdvancedModeCommandCanExecute);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public IAppVersionSettings AppVersionSettings
        {
            get { return _appVersionService.Settings; }
        }

        /// <summary>
        /// This reads storage on every get, so it reflects the last StoreIsAdvancedMode call. The
        /// view model keeps no copy of its own.
        /// </summary>
        public bool IsRemoteControlAdvancedModeEnabled
        {
            get { return _storage.RetrieveIsAdvancedMode(); }
        }

        public ICommand SetRemoteControlStandardModeCommand
        {
            get { return _setRemoteControlStandardModeCommand; }
        }

        public ICommand SetRemoteControlAdvancedModeCommand
        {
            get { return _setRemoteControlAdvancedModeCommand; }
        }

        public override void Start()
        {
            base.Start();
            _analyticsLogger.LogScreen(AnalyticScreen.SettingsMainScreen);
        }

        /// <summary>
        /// Standard mode is the basic screen mode, so the BasicScreenMode action is logged with the
        /// Enabled label.
        /// </summary>
        void SetRemoteControlStandardModeCommandExecute(object parameter)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.Settings, AnalyticEventAction.BasicScreenMode, 
                AnalyticEventLabel.Enabled);
            // The event is logged before the mode is stored, so analytics records the choice even
            // if storing fails.
            _storage.StoreIsAdvancedMode(false);
        }

        bool SetRemoteControlStandardModeCommandCanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Advanced mode turns the basic screen off, which is why this command logs BasicScreenMode
        /// with Disabled before storing true.
        /// </summary>
        void SetRemoteControlAdvancedModeCommandExecute(object parameter)
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.Settings, AnalyticEventAction.BasicScreenMode, 
                AnalyticEventLabel.Disabled);
            _storage.StoreIsAdvancedMode(true);
        }

        /// <summary>
        /// Like the standard-mode check, this always returns true.
        /// </summary>
        bool SetRemoteControlAdvancedModeCommandCanExecute(object parameter)
        {
            return true;
        }
    }
}
