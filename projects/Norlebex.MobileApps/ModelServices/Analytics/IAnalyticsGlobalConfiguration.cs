/*
 * Analytics settings (opt-out, enable, dry run, dispatch interval, log level) whose changes
 * implementers announce through INotifyPropertyChanged.
 */
using System.ComponentModel;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.ModelServices.Analytics
{
    public interface IAnalyticsGlobalConfiguration : INotifyPropertyChanged
    {
        bool OptOut { get; set; }

        bool Enable { get; set; }

        bool DryRun { get; set; }

        int DispatchInterval { get; set; }

        LogLevel LogLevel { get; set; }
    }
}
