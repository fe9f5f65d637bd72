/*
 * Chooses and applies the application language and exposes a command for changing it. At
 * construction it records the provider's languages in the settings, then applies the stored choice
 * if it is still available, otherwise the device culture if available, otherwise English. The
 * command persists the chosen culture name under a storage key, switches the translation manager
 * and logs an analytics event, so the next start finds the choice through the stored-language
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Infrastructure.Environment;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Localization;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public sealed class LanguageService : ILanguageService
    {
        private const string ApplicationLocaleNameKey = "ApplicationLocale.NameKey";
        private readonly IApplicationEnvironment _applicationEnvironment;
        /// <summary>
        /// Neutral English culture, used when neither the stored nor the device language matches an
        /// available one.
        /// </summary>
        private readonly CultureInfo _fallbackLanguage = new CultureInfo("en");
        private readonly IStorageService _storageService;
        private readonly ITranslationManager _translationManager;
        private readonly ILanguageProvider _languageProvider;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private readonly ICommand<CultureInfo> _setApplicationLanguageCommand;
        private readonly LanguageSettings _settings = new LanguageSettings();

        public LanguageService(ITranslationManager translationManager, IApplicationEnvironment applicationEnvironment,
            IStorageService storageService, ILanguageProvider languageProvider, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _applicationEnvironment = Guard.ArgumentNotNull(applicationEnvironment, nameof(applicationEnvironment));
            _storageService = Guard.ArgumentNotNull(storageService, nameof(storageService));
            _languageProvider = Guard.ArgumentNotNull(languageProvider, nameof(languageProvider));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            _setApplicationLanguageCommand =
                new Command<CultureInfo>(SetApplicationLanguageCommandExecute, SetApplicationLanguageCommandCanExecute);

            // Must run before InitializeLanguage, because the lookups read
            // Settings.AvailableLanguages, which stays null until this update. SettingsUpdated
            // fires here, before any caller can have subscribed.
            UpdateSettings(_languageProvider.AvailableLanguages);
            InitializeLanguage();
        }

        public ICommand<CultureInfo> SetApplicationLanguageCommand
        {
            get { return _setApplicationLanguageCommand; }
        }

        #region ILanguageService Members

        public ILanguageSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        /// <summary>
        /// Returns the culture from the available cultures that corresponds to the provided language and
        /// country code information. If no matching culture supports the current region, the culture
        /// that supports the provided language is returned. If a culture is not found that supports the
        /// provided language, <see langword="null" /> is returned.
        /// </summary>
        public CultureInfo TryGetAvailableLanguage(string languageCode)
        {
            // Throws CultureNotFoundException for a name the platform does not recognise, rather
            // than returning null.
            var currentCulture = new CultureInfo(languageCode);
            // Tries an exact culture match first, then the first available culture with the same
            // two-letter language: for "de-AT" with de-DE and en available, the exact search fails
            // and de-DE is returned. The order of AvailableLanguages decides ties.
            var locale = Settings.AvailableLanguages.FirstOrDefault(a => a.Equals(currentCulture)) ??
                         Settings.AvailableLanguages.FirstOrDefault(
                             l => l.TwoLetterISOLanguageName.Equals(currentCulture.TwoLetterISOLanguageName,
                                 StringComparison.CurrentCultureIgnoreCase));
            return locale;
        }

        #endregion

        private bool SetApplicationLanguageCommandCanExecute(CultureInfo language)
        {
            // A null culture, or one outside the available list, disables the command.
            return language != null && Settings.AvailableLanguages.Contains(language);
        }

        private void SetApplicationLanguageCommandExecute(CultureInfo language)
        {
            // Stores the culture name, such as "fr-FR", which TryGetStoredLanguage passes back
            // through TryGetAvailableLanguage on the next start.
            _storageService.StoreString(ApplicationLocaleNameKey, language.Name);

            _translationManager.ChangeLanguage(language);
            _analyticsLogger.LogEvent(AnalyticEventCategory.ApplicationSettingAdjustment, AnalyticEventAction.Language, AnalyticEventLabel.FromCultureInfo(language));
        }

        private void UpdateSettings(IEnumerable<CultureInfo> availableLanguages)
        {
            // The event is raised only when the settings report a change to validity or to the
            // language list.
            if (_settings.Update(true, availableLanguages))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void InitializeLanguage()
        {

            CultureInfo language;
            // Short-circuit order gives a stored choice precedence; the device culture is tried
            // only when nothing usable is stored.
            if (TryGetStoredLanguage(out language) ||
                TryGetDeviceLanguage(out language))
            {
                _translationManager.ChangeLanguage(language);
            }
            else
            {
                _translationManager.ChangeLanguage(_fallbackLanguage);
            }
        }

        private bool TryGetStoredLanguage(out CultureInfo language)
        {
            var storedCultureName = _storageService.RetrieveString(ApplicationLocaleNameKey);
            if (string.IsNullOrEmpty(storedCultureName))
            {
                language = null;
                return false;
            }

            // A stored name that is no longer available yields null here, so the device culture is
            // tried next.
            language = TryGetAvailableLanguage(storedCultureName);
            return language != null;
        }

        private bool TryGetDeviceLanguage(out CultureInfo language)
        {
            // A missing device culture leads straight to the fallback.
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
