/*
 * Reports whether the application is in the foreground and notifies when that changes.
 */
using System.ComponentModel;

namespace Norlebex.MobileApps.Infrastructure.Environment
{
    public interface IApplicationVisibilityMonitor : INotifyPropertyChanged
    {
        bool IsForeground { get; }
    }
}
