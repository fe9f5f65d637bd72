using System;
using System.Linq;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Common;
using Norlebex.MobileApps.ProductCatalog.Streamer;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration;

namespace Norlebex.MobileApps.UserInterface.Settings.AccessoryConfiguration
{
    /// <summary>
    /// ViewModel class for interaction with the model of the
    /// "AccessoryConfigurationPage".
    /// </summary>
    public sealed class AccessoryConfigurationViewModel : ViewModelBase
    {
        #region Private Member

        private readonly IStreamerConfigurationService _configurationService;

        private readonly IStreamerStatusService _streamerStatusService;

        private readonly ICommand<bool> _setCallerIdEnabledCommand;

        private readonly ICommand<AlertMode> _setAlertModeCommand;

        private readonly ICommand<VoiceAlertLevel> _setVoiceAlertLevelCommand;

        private readonly ICommand<VoiceAlertLanguage> _setVoiceAlertLanguageCommand;

        private readonly ICommand<bool> _lockButtonsCommand;

        private readonly ICommand _startPairingCommand;

        private readonly IStreamerConfigurationSettings _settings;

        private readonly IButtonConfigurationViewModelFactory _buttonConfigurationViewModelFactory;

        private readonly ITranslationManager _translationManager;
        #endregion

        #region Public Member

        /// <summary>Initializes a new instance of the <see cref="AccessoryConfigurationViewModel"/> class.</summary>
        public AccessoryConfigurationViewModel(IStreamerConfigurationService configurationService,
            IStreamerStatusService streamerStatusService, IButtonConfigurationViewModelFactory buttonConfigurationViewModelFactory,
            ITranslationManager translationManager)
        {
            _configurationService = Guard.ArgumentNotNull(configurationService, "configurationService");
            _streamerStatusService = Guard.ArgumentNotNull(streamerStatusService, "streamerStatusService");
            _buttonConfigurationViewModelFactory = Guard.ArgumentNotNull(buttonConfigurationViewModelFactory,
                "buttonConfigurationViewModelFactory");

            // The settings object is read once here and kept for the life of this view model;
            // later updates are seen only through this same instance.
            _settings = _configurationService.Settings;

            // The commands are taken straight from the service so the view binds to the service's
            // own command objects; this view model adds no checks of its own before a value is
            // sent.
            _setCallerIdEnabledCommand = configurationService.SetCallerIdEnabledCommand;
            _setAlertModeCommand = configurationService.SetAlertModeCommand;
            _setVoiceAlertLevelCommand = configurationService.SetVoiceAlertLevelCommand;
            _setVoiceAlertLanguageCommand = configurationService.SetVoiceAlertLanguageCommand;
            _lockButtonsCommand = configurationService.LockButtonsCommand;
            _startPairingCommand = configurationService.StartPairingCommand;

            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
        }

        /// <summary>
        /// Subscription starts here and not in the constructor, so an instance that was built but
        /// never started never receives settings updates.
        /// </summary>
        public override void Start()
        {
            base.Start();
            // Must be undone in Stop; otherwise the service keeps a reference to this view model
            // and keeps forwarding updates after the page is gone.
            _configurationService.SettingsUpdated += OnSettingsUpdated;
        }

        public override void Stop()
        {
            // Unsubscribes before base.Stop so no update is forwarded while the base class is
            // shutting down.
            _configurationService.SettingsUpdated -= OnSettingsUpdated;
            base.Stop();
        }
        #endregion

        #region Properties

        /// <summary>The Model contains a streamer config, whose setters can be connected to the UI</summary>
        public IStreamerConfigurationSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>Gets an instance which can be used to translate keys in the view.</summary>
        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        /// <summary>Gets an instance which can be used to create ViewModels for buttonConfiguration</summary>
        public IButtonConfigurationViewModelFactory ButtonConfigurationViewModelFactory
        {
            get { return _buttonConfigurationViewModelFactory; }
        }

        /// <summary>Get streamer ProductId</summary>
        public ProductId StreamerProductId
        {
            // Read from the status service on each access rather than cached, so it reflects the
            // accessory currently known to that service.
            get { return _streamerStatusService.Settings.ProductInfo.ProductId; }
        }

        /// <summary>Get supported buttons of streamer</summary>
        public StreamerButton[] SupportedButtons
        {
            // A new array is built on every access, so callers can change it without touching the
            // product info, but each read allocates.
            get { return _streamerStatusService.Settings.ProductInfo.SupportedButtons.ToArray(); }
        }

        /// <summary>A command to toggle <see cref="IStreamerConfiguration.IsCallerIdEnabled"/> later to an SET-Service</summary>
        public ICommand<bool> SetCallerIdEnabledCommand
        {
            get { return _setCallerIdEnabledCommand; }
        }

        /// <summary>A command to toggle <see cref="IStreamerConfiguration.AlertMode"/> later to an SET-Service</summary>
        public ICommand<AlertMode> SetAlertModeCommand
        {
            get { return _setAlertModeCommand; }
        }

        /// <summary>A command to toggle <see cref="IStreamerConfiguration.VoiceAlertLevel"/> later to an SET-Service</summary>
        public ICommand<VoiceAlertLevel> SetVoiceAlertLevelCommand
        {
            get { return _setVoiceAlertLevelCommand; }
        }

        /// <summary>A command to toggle <see cref="IStreamerConfiguration.Language"/> later to an SET-Service</summary>
        public ICommand<VoiceAlertLanguage> SetVoiceAlertLanguageCommand
        {
            get { return _setVoiceAlertLanguageCommand; }
        }

        /// <summary>A command to toggle <see cref="IStreamerConfiguration.IsLockButtonsEnabled"/> later to an SET-Service</summary>
        public ICommand<bool> LockButtonsCommand
        {
            get { return _lockButtonsCommand; }
        }

        /// <summary>A command to start the pairing workflow</summary>
        public ICommand StartPairingCommand
        {
            get { return _startPairingCommand; }
        }

        public event EventHandler SettingsUpdated;

        #endregion

        #region Methodes

        /// <summary>
        /// Checks if AlertMode.VoiceAlert is the currently selected alert mode
        /// </summary>
        public Boolean IsVoiceAlertModeSelected()
        {
            // This reads the current settings value and is not raised as a change event; the view
            // must call it again after SettingsUpdated.
            return Settings.AlertMode == AlertMode.VoiceAlert;
        }

        /// <summary>
        /// Re-raises the service event with this view model as the sender, so the view never
        /// subscribes to the service directly.
        /// </summary>
        private void OnSettingsUpdated(object sender, EventArgs e)
        {
            // Notify is used so that having no subscriber does not fail.
            SettingsUpdated.Notify(this, e);
        }
        #endregion
    }
}
