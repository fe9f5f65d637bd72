using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="IToggleProgramRelayProvider"/>
  public sealed class ToggleProgramRelayProvider : IToggleProgramRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="toggleProgramControlRelay"><see cref="IToggleProgramControlRelay"/></param>
    /// <param name="toggleProgramNotificationRelay"><see cref="IToggleProgramNotificationRelay"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public ToggleProgramRelayProvider(
      IToggleProgramControlRelay toggleProgramControlRelay,
      IToggleProgramNotificationRelay toggleProgramNotificationRelay)
    {
      // Both relays are required; a null control relay throws before the notification relay is
      // checked.
      _toggleProgramControlRelay =
        toggleProgramControlRelay.ArgumentNotNull("toggleProgramControlRelay");
      _toggleProgramNotificationRelay =
        toggleProgramNotificationRelay.ArgumentNotNull("toggleProgramNotificationRelay");
    }

    #region ToggleProgramControlRelay

    /// <summary>
    /// The internal backing field for the toggle program control relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IToggleProgramControlRelay _toggleProgramControlRelay;

    /// <inheritdoc />
    public IToggleProgramControlRelay ToggleProgramControlRelay
    {
      // Always returns the control relay given to the constructor, which is never null.
      get { return _toggleProgramControlRelay; }
    }

    #endregion ToggleProgramControlRelay

    #region ToggleProgramNotificationRelay

    /// <summary>
    /// The internal backing field for the toggle program notification relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly IToggleProgramNotificationRelay _toggleProgramNotificationRelay;

    /// <inheritdoc />
    public IToggleProgramNotificationRelay ToggleProgramNotificationRelay
    {
      // Always returns the notification relay given to the constructor, which is never null.
      get { return _toggleProgramNotificationRelay; }
    }

    #endregion ToggleProgramNotificationRelay
  }
}
