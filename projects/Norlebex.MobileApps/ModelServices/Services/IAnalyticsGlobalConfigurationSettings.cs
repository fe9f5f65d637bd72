/*
 * Read-only analytics options: opt-out, enable and dry-run flags, dispatch interval and log level,
 * plus validity from the base.
 */
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public interface IAnalyticsGlobalConfigurationSettings : IValidatableSettings
    {
        bool OptOut { get; }

        bool Enable { get; }

        bool DryRun { get; }

        int DispatchInterval { get; }

        LogLevel LogLevel { get; }
    }
}
