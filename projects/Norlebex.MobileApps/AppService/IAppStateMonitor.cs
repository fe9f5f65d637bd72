/*
 * Exposes the app's current foreground or background State, observable through PropertyChanged.
 */
using System.ComponentModel;
using Norlebex.MobileApps.AppService.Enums;

namespace Norlebex.MobileApps.AppService
{
    public interface IAppStateMonitor : INotifyPropertyChanged
    {
        AppState State { get; }
    }
}
