/*
 * Mirrors the injected visibility monitor's IsForeground flag as an AppState value, and raises
 * PropertyChanged for State when that value is updated. The constructor subscribes to the
 * monitor's change events and then computes the state once, so State is valid before any event
 * arrives.
 */
using System.ComponentModel;
using Norlebex.MobileApps.AppService.Enums;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Infrastructure.Environment;

namespace Norlebex.MobileApps.AppService
{
    public sealed class AppStateMonitor : IAppStateMonitor, INotifyPropertyChanged
    {
        public AppStateMonitor(IApplicationVisibilityMonitor applicationVisibilityMonitor)
        {
            _applicationVisibilityMonitor = Guard.ArgumentNotNull(applicationVisibilityMonitor, nameof(applicationVisibilityMonitor));
            ((INotifyPropertyChanged)applicationVisibilityMonitor).PropertyChanged += HandlePropertyChanged;
            UpdateState();
        }

        public AppState State
        {
            get
            {
                return _state;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsForeground changes matter here; other property notifications from the monitor
            // are ignored.
            if (e.PropertyName == nameof(_applicationVisibilityMonitor.IsForeground))
            {
                UpdateState();
            }
        }

        private void UpdateState()
        {
            // True maps to Foreground and false to Background.
            PropertyChanged.ChangeAndNotify(ref _state, _applicationVisibilityMonitor.IsForeground ? AppState.Foreground : AppState.Background, this, nameof(State));
        }

        private readonly IApplicationVisibilityMonitor _applicationVisibilityMonitor;
        private AppState _state;
    }
}
