/*
 * Backs the help links screen. At construction, each of five fixed web addresses becomes a command
 * that logs an analytics link value and then passes the address on to the link service's
 * launch-URL command. The view binds to the five read-only command properties and takes its text
 * from the translation manager. All five commands wrap the same launch command from the link
 * service and differ only in the address and analytics value they carry.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.UserInterface.Analytics;
using Norlebex.MobileApps.UserInterface.Common;
using Norlebex.MobileApps.UserInterface.Services;

namespace Norlebex.MobileApps.UserInterface.Settings.Help.Links
{
    public sealed class LinksViewModel : ViewModelBase
    {
        /// <summary>
        /// These are the fixed targets for the commands built in the constructor. Changing one
        /// changes where its button goes, but not the analytics value that is logged for it.
        /// </summary>
        const string RcAppUrl = "http://www.hearing-vendor.example/rcapp";
        const string ComPilot2Url = "http://www.hearing-vendor.example/compilot";
        const string ComPilotAirUrl = "http://www.hearing-vendor.example/compilotair";
        const string YouTubeUrl = "http://www.youtube.com/playlist?list=PLya8vOHQyOR8_lib84lEe6Gfezso4Xqov";
        const string HearingLikeMeUrl = "http://www.hearing-community.example";

        readonly ITranslationManager _translationManager;
        readonly ILinkService _linkService;
        readonly IDefaultAnalyticsLogger _analyticsLogger;

        readonly ICommand<string> _launchRcAppUrlCommand;
        readonly ICommand<string> _launchComPilot2UrlCommand;
        readonly ICommand<string> _launchComPilotAirUrlCommand;
        readonly ICommand<string> _launchYouTubeUrlCommand;
        readonly ICommand<string> _launchHearingLikeMeUrlCommand;

        public LinksViewModel(ITranslationManager translationManager, ILinkService linkService, IDefaultAnalyticsLogger analyticsLogger)
        {
            _translationManager = Guard.ArgumentNotNull(translationManager, nameof(translationManager));
            _linkService = Guard.ArgumentNotNull(linkService, nameof(linkService));
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, nameof(analyticsLogger));

            // These calls read _linkService, so they must stay after the assignments above. Each
            // command is built once here and reused for the life of the view model.
            _launchRcAppUrlCommand = CreateLaunchUrlCommandWithLogging(RcAppUrl, AnalyticScreen.RcAppLink);
            _launchComPilot2UrlCommand = CreateLaunchUrlCommandWithLogging(ComPilot2Url, AnalyticScreen.ComPilot2InfoLink);
            _launchComPilotAirUrlCommand = CreateLaunchUrlCommandWithLogging(ComPilotAirUrl, AnalyticScreen.ComPilotAir2InfoLink);
            _launchYouTubeUrlCommand = CreateLaunchUrlCommandWithLogging(YouTubeUrl, AnalyticScreen.VideosLink);
            _launchHearingLikeMeUrlCommand = CreateLaunchUrlCommandWithLogging(HearingLikeMeUrl, AnalyticScreen.HearingLikeMeLink);
        }

        public ITranslationManager TranslationManager
        {
            get { return _translationManager; }
        }

        public ICommand<string> LaunchRcAppUrlCommand
        {
            get { return _launchRcAppUrlCommand; }
        }

        public ICommand<string> LaunchComPilot2UrlCommand
        {
            get { return _launchComPilot2UrlCommand; }
        }

        public ICommand<string> LaunchComPilotAirUrlCommand
        {
            get { return _launchComPilotAirUrlCommand; }
        }
        public ICommand<string> LaunchYouTubeUrlCommand
        {
            get { return _launchYouTubeUrlCommand; }
        }

        public ICommand<string> LaunchHearingLikeMeUrlCommand
        {
            get { return _launchHearingLikeMeUrlCommand; }
        }

        /// <summary>
        /// Builds two layers around the link service's launch command: a CommandDecorator given a
        /// closure that returns this url, and a CommandWrapper whose PreExecuteAction logs
        /// analyticsScreen and ignores the parameter passed in by the view. Because url and
        /// analyticsScreen are parameters of this method, each closure keeps its own pair. The
        /// RcApp command, for example, always carries RcAppUrl and RcAppLink.
        /// </summary>
        ICommand<string> CreateLaunchUrlCommandWithLogging(string url, AnalyticScreen analyticsScreen)
        {
            // The command reference is read once, at construction. Each wrapper keeps this object
            // even if the service property later returns a different one.
            var launchUrlCommand = _linkService.LaunchUrlCommand;
            var decoratorCommand = new CommandDecorator<string>(launchUrlCommand, () => url);
            // _analyticsLogger is only read when the action runs, but it is already assigned
            // because the constructor guards it before building any command.
            var analyticsLoggingCommand = new CommandWrapper<string>(decoratorCommand)
            {
                PreExecuteAction = parameter => _analyticsLogger.LogScreen(analyticsScreen)
            };

            return analyticsLoggingCommand;
        }
    }
}
