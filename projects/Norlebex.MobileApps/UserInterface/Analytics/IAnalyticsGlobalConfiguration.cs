/*
 * Holds the analytics opt-out flag and, through INotifyPropertyChanged, lets listeners observe
 * changes to it.
 */
using System.ComponentModel;
using Norlebex.MobileApps.Model.Analytics;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public interface IAnalyticsGlobalConfiguration : INotifyPropertyChanged
    {
        bool OptOut { get; set; }
    }
}
