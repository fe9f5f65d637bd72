/*
 * Turns the app's foreground or background state into a setting on the priority service.
 * Initialize must be called exactly once. It subscribes to the state monitor's State changes and
 * applies the current state at once, and each later change applies it again. A Background state
 * sets Priority.Foreground, and a Foreground state sets Priority.Active.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.AppService.Enums;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

namespace Norlebex.MobileApps.AppService
{
    public sealed class CommunicationCoordinator : ICommunicationCoordinator
    {
        public CommunicationCoordinator(IAppStateMonitor appStateMonitor, IPriorityService priorityService)
        {
            _appStateMonitor = Guard.ArgumentNotNull(appStateMonitor, nameof(appStateMonitor));
            _priorityService = Guard.ArgumentNotNull(priorityService, nameof(priorityService));
        }

        public void Initialize()
        {
            // A second call throws, which also keeps the handler from being subscribed twice.
            if (_initialized)
            {
                throw new InvalidOperationException("Already initialized.");
            }
            _initialized = true;

            ((INotifyPropertyChanged)_appStateMonitor).PropertyChanged += HandlePropertyChanged;
            UpdatePriority();
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_appStateMonitor.State))
            {
                UpdatePriority();
            }
        }

        private void UpdatePriority()
        {
            var state = _appStateMonitor.State;
            if (state == AppState.Background)
            {
                _priorityService.Priority = Priority.Foreground;
            }
            else
            {
                // Any state other than Background is expected to be Foreground, and the assert
                // checks that expectation.
                Guard.Assert(state == AppState.Foreground);
                _priorityService.Priority = Priority.Active;
            }
        }

        private readonly IAppStateMonitor _appStateMonitor;
        private readonly IPriorityService _priorityService;
        private bool _initialized;
    }
}
