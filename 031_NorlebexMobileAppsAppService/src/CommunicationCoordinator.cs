/*
 * Keeps the priority service in step with the app state: Background gives Priority.Low and
 * Foreground gives Priority.High. Initialize must be called once; it subscribes to State changes
 * and applies the current state at once, and a second call throws InvalidOperationException.
 */
using System;
using System.ComponentModel;
using Norlebex.MobileApps.AppService.Enums;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Library.AccessoryBluetooth.Client;

namespace Norlebex.MobileApps.AppService
{
  public sealed class CommunicationCoordinator : ICommunicationCoordinator
  {
    private readonly IAppStateMonitor _appStateMonitor;
    private readonly IPriorityService _priorityService;
    private bool _initialized;

    public CommunicationCoordinator(IAppStateMonitor appStateMonitor, IPriorityService priorityService)
    {
      _appStateMonitor = Guard.ArgumentNotNull(appStateMonitor, "appStateMonitor");
      _priorityService = Guard.ArgumentNotNull(priorityService, "priorityService");
    }

    public void Initialize()
    {
      if (_initialized)
      {
        throw new InvalidOperationException("Already initialized.");
      }

      // The flag is set before subscribing, so a repeat call never attaches a second handler.
      _initialized = true;

      _appStateMonitor.PropertyChanged += HandlePropertyChanged;
      UpdatePriority();
    }

    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "State")
      {
        UpdatePriority();
      }
    }

    private void UpdatePriority()
    {
      var appState = _appStateMonitor.State;

      if (appState == AppState.Background)
      {
        _priorityService.Priority = Priority.Low;
      }
      else
      {
        // AppStateMonitor only produces Foreground or Background, so any state that is not
        // Background should be Foreground here.
        Guard.Assert(appState == AppState.Foreground);
        _priorityService.Priority = Priority.High;
      }
    }
  }
}
