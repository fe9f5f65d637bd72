using System.Globalization;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language
{
    /// <summary>
    /// View model for the language screen; the service owns the language list and the switch
    /// command.
    /// </summary>
    public sealed class LanguageSettingsViewModel : ViewModelBase
    {
        #region Fields

        private readonly ITranslationManager _translationManager;
        private readonly ILanguageService _languageService;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;

        #endregion

        #region Constructors & Destructors

        public LanguageSettingsViewModel(ITranslationManager translationManager,
            ILanguageService languageService, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, "translationManager");
            _languageService = Guard.ArgumentNotNull(languageService, "languageService");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
        }

        #endregion

        #region Methods

        public override void Start()
        {
            base.Start();

            _analyticsLogger.LogScreen(AnalyticScreen.LanguageScreen);
        }

        #endregion

        #region Properties

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public ICommand<CultureInfo> SetApplicationLanguageCommand
        {
            get { return _languageService.SetApplicationLanguageCommand; }
        }

        public ILanguageSettings LanguageSettings
        {
            get { return _languageService.Settings; }
        }

        /// <summary>
        /// Gets the selected language index.
        /// If the language of the translations in use is not among the available languages,
        /// the selected index will be -1 (i.e. no language will be selected).
        /// </summary>
        /// <returns>The index of the selected language, or -1 if the selected language does not exist</returns>
        public int GetSelectedLanguageIndex()
        {
            // The active translation is matched by culture name. If it is not available, the
            // result is null and IndexOf returns -1.
            var application = _languageService.TryGetAvailableLanguage(TranslationManager.Language.Name);
            // Relies on AvailableLanguages keeping a stable order, and on the service returning
            // the same instance that the list holds, or an equal one.
            return LanguageSettings.AvailableLanguages.ToList().IndexOf(application);
        }

        #endregion
    }
}
