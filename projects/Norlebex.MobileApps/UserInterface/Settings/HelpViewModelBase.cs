/*
 * Base class for help view models. It exposes the translation manager and a support-app command.
 * When executed, the command logs the support link, opens the support app if the link service says
 * it can, and otherwise opens the app store page. Derived classes supply both addresses through
 * the two abstract properties.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Settings
{
    public abstract class HelpViewModelBase : ViewModelBase
    {
        readonly ITranslationManager _translationManager;
        readonly ILinkService _linkService;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        readonly ICommand _launchSupportAppCommand;

        /// <summary>
        /// These properties are only read when the command executes, never in the constructor, so a
        /// derived class's values are in place by the time they are used.
        /// </summary>
        protected abstract string SupportAppUrl { get; } // Must be overridden to make the command work
        protected abstract string SupportAppStoreUrl { get; } // Must be overridden to make the command work

        protected HelpViewModelBase(ITranslationManager translationManager, ILinkService linkService, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _linkService = Guard.ArgumentNotNull(linkService, nameof(linkService));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            // The command is built from method groups only, so building it here does not touch the
            // abstract URL properties.
            _launchSupportAppCommand = new Command(LaunchSupportAppCommandExecute, LaunchSupportAppCommandCanExecute);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public ICommand LaunchSupportAppCommand
        {
            get { return _launchSupportAppCommand; }
        }

        /// <summary>
        /// The log entry is written before the launch choice, so it is recorded whether the app or
        /// the store page opens.
        /// </summary>
        void LaunchSupportAppCommandExecute(object parameter)
        {
            _analyticsLogger.LogScreen(AnalyticScreen.SupportAppLink);

            // SupportAppUrl is read twice, once for the check and once for the launch. If the
            // launch command cannot handle the app URL, the store address goes to the URL launcher
            // instead.
            if (_linkService.LaunchAppCommand.CanExecute(SupportAppUrl))
            {
                _linkService.LaunchAppCommand.Execute(SupportAppUrl);
            }
            else
            {
                _linkService.LaunchUrlCommand.Execute(SupportAppStoreUrl);
            }
        }

        /// <summary>
        /// Always true, so the support button is never disabled.
        /// </summary>
        bool LaunchSupportAppCommandCanExecute(object parameter)
        {
            return true;
        }
    }
}
