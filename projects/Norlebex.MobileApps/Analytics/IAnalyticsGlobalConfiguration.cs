/*
 * Global analytics switches and settings, with change notification through INotifyPropertyChanged;
 * LogHits can only be read.
 */
using System.ComponentModel;

namespace Norlebex.MobileApps.Analytics
{
    public interface IAnalyticsGlobalConfiguration : INotifyPropertyChanged
    {
        bool OptOut { get; set; }

        bool Enable { get; set; }

        bool DryRun { get; set; }

        int DispatchInterval { get; set; }

        LogLevel LogLevel { get; set; }

        bool LogHits { get; }
    }
}
