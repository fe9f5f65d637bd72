/*
 * Chooses and changes the app's display language. On construction it loads the available languages
 * from the language provider into its settings. It then applies the stored choice if that matches
 * an available language, otherwise the device culture, otherwise English. Matching tries an exact
 * culture first and then the same two-letter language code. SetApplicationLanguageCommand accepts
 * only an available culture, stores its name for the next start, switches the translation manager
 * and logs an analytics event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Infrastructure.Environment;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class LanguageService : ILanguageService
    {
        /// <summary>
        /// Storage key for the chosen culture name, written by the command and read at startup.
        /// </summary>
        private const string ApplicationLocaleNameKey = "ApplicationLocale.NameKey";
        private readonly LanguageSettings _settings = new LanguageSettings();
        private readonly IApplicationEnvironment _applicationEnvironment;
        private readonly IStorageService _storageService;
        private readonly ITranslationManager _translationManager;
        private readonly ILanguageProvider _languageProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        /// <summary>
        /// Applied when neither the stored nor the device language matches; it is not checked
        /// against the available languages.
        /// </summary>
        private readonly CultureInfo _fallbackLanguage = new CultureInfo("en");

        private readonly ICommand<CultureInfo> _setApplicationLanguageCommand;

        public LanguageService(ITranslationManager translationManager, IApplicationEnvironment applicationEnvironment, IStorageService storageService, ILanguageProvider languageProvider, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _applicationEnvironment = Guard.ArgumentNotNull(applicationEnvironment, "applicationEnvironment");
            _storageService = Guard.ArgumentNotNull(storageService, "storageService");
            _languageProvider = Guard.ArgumentNotNull(languageProvider, "languageProvider");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            _setApplicationLanguageCommand = new Command<CultureInfo>(SetApplicationLanguageCommandExecute, SetApplicationLanguageCommandCanExecute);

            // The settings must be filled before InitializeLanguage runs, because the lookup reads
            // Settings.AvailableLanguages.
            UpdateSettings(_languageProvider.AvailableLanguages);
            InitializeLanguage();
        }

        public ICommand<CultureInfo> SetApplicationLanguageCommand
        {
            get { return _setApplicationLanguageCommand; }
        }

        public ILanguageSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        public CultureInfo TryGetAvailableLanguage(string languageCode)
        {
            // An unknown culture name makes this constructor throw CultureNotFoundException, and a
            // null name throws ArgumentNullException.
            var currentCulture = new CultureInfo(languageCode);

            // Example: for "de-AT" with only "de-DE" available, the exact match fails, and the
            // second pass compares "de" with "de" ignoring case and returns de-DE. When neither
            // pass finds a match, null is returned.
            var language = Settings.AvailableLanguages.FirstOrDefault(a => a.Equals(currentCulture)) ??
                           Settings.AvailableLanguages.FirstOrDefault(l => l.TwoLetterISOLanguageName.Equals(currentCulture.TwoLetterISOLanguageName, StringComparison.CurrentCultureIgnoreCase));

            return language;
        }

        private bool SetApplicationLanguageCommandCanExecute(CultureInfo language)
        {
            // Contains uses culture equality, so only an exact available culture passes; "de-AT"
            // is refused even when "de-DE" is available.
            return language != null && Settings.AvailableLanguages.Contains(language);
        }

        private void SetApplicationLanguageCommandExecute(CultureInfo language)
        {
            // Storing the name first means the next start restores this choice through
            // TryGetStoredLanguage.
            _storageService.StoreString(ApplicationLocaleNameKey, language.Name);
            _translationManager.ChangeLanguage(language);
            _analyticsLogger.LogEvent(AnalyticEventCategory.ApplicationSettingAdjustment, AnalyticEventAction.Language, AnalyticEventLabel.FromCultureInfo(language));
        }

        private void UpdateSettings(IEnumerable<CultureInfo> availableLanguages)
        {
            if (_settings.Update(true, availableLanguages))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void InitializeLanguage()
        {
            // The stored choice wins; the device culture is tried only when nothing usable was
            // stored, and the out variable carries whichever lookup succeeded.
            if (TryGetStoredLanguage(out CultureInfo language) || TryGetDeviceLanguage(out language))
            {
                // Set stored or device language if valid
                _translationManager.ChangeLanguage(language);
            }
            else
            {
                _translationManager.ChangeLanguage(_fallbackLanguage);
            }
        }

        private bool TryGetStoredLanguage(out CultureInfo language)
        {
            string languageCode = _storageService.RetrieveString(ApplicationLocaleNameKey);
            if (string.IsNullOrEmpty(languageCode))
            {
                language = null;
                return false;
            }

            // A stored name that matches no available language returns false, so startup falls
            // through to the device culture.
            language = TryGetAvailableLanguage(languageCode);

            return language != null;
        }

        private bool TryGetDeviceLanguage(out CultureInfo language)
        {
            var deviceCulture = _applicationEnvironment.DeviceEnvironmentInfo.DeviceCulture;
            if (deviceCulture == null)
            {
                language = null;
                return false;
            }

            language = TryGetAvailableLanguage(deviceCulture.Name);

            return language != null;
        }
    }
}
