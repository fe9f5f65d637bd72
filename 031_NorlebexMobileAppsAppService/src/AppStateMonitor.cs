/*
 * Maps the visibility monitor's IsForeground flag to AppState.Foreground or Background and
 * republishes it as State. The constructor subscribes first, then computes the initial state.
 */
using System.ComponentModel;
using Norlebex.MobileApps.AppService.Enums;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Infrastructure.Environment;

namespace Norlebex.MobileApps.AppService
{
  public sealed class AppStateMonitor : IAppStateMonitor
  {
    private readonly IApplicationVisibilityMonitor _applicationVisibilityMonitor;
    private AppState _state;

    public AppStateMonitor(IApplicationVisibilityMonitor applicationVisibilityMonitor)
    {
      _applicationVisibilityMonitor = Guard.ArgumentNotNull(applicationVisibilityMonitor, "applicationVisibilityMonitor");

      _applicationVisibilityMonitor.PropertyChanged += HandlePropertyChanged;
      // No handler can be attached to this object yet, so the first state is set with no listener.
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
      // Changes to other properties are ignored.
      if (e.PropertyName == "IsForeground")
      {
        UpdateState();
      }
    }

    private void UpdateState()
    {
      // The name "State" must match the name that CommunicationCoordinator listens for.
      PropertyChanged.ChangeAndNotify(ref _state, _applicationVisibilityMonitor.IsForeground ? AppState.Foreground : AppState.Background, this, "State");
    }
  }
}
