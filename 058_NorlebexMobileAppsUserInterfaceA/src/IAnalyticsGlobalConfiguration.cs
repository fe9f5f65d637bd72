/*
 * Settable analytics opt-out flag on a source of property-change notifications.
 */
using System.ComponentModel;

namespace Norlebex.MobileApps.UserInterface.Analytics
{
    public interface IAnalyticsGlobalConfiguration : INotifyPropertyChanged
    {
        bool OptOut { get; set; }
    }
}
