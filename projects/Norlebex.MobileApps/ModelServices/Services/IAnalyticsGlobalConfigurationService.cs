/*
 * Publishes analytics settings and the commands that change them: opt out or opt in, logger on or
 * off, dry run on or off, the dispatch interval and the log level.
 */
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public interface IAnalyticsGlobalConfigurationService : ISettingsService<IAnalyticsGlobalConfigurationSettings>
    {
        ICommand OptOutFromAnalyticsCommand { get; }

        ICommand OptInToAnalyticsCommand { get; }

        ICommand EnableLoggerCommand { get; }

        ICommand DisableLoggerCommand { get; }

        ICommand EnableDryRunCommand { get; }

        ICommand DisableDryRunCommand { get; }

        ICommand<int> SetDispatchIntervalCommand { get; }

        ICommand<LogLevel> SetLogLevelCommand { get; }
    }
}
