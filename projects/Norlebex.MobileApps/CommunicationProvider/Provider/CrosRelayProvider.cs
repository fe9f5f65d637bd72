using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
  /// <inheritdoc cref="ICrosRelayProvider"/>
  public sealed class CrosRelayProvider : ICrosRelayProvider
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="crosBalanceRelay"><see cref="ICrosBalanceRelay"/></param>
    /// <param name="crosMuteRelay"><see cref="ICrosMuteRelay"/></param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    public CrosRelayProvider(
      ICrosBalanceRelay crosBalanceRelay,
      ICrosMuteRelay crosMuteRelay)
    {
      // Both relays are required; a null one throws ArgumentNullException here.
      _crosBalanceRelay = crosBalanceRelay.ArgumentNotNull("crosBalanceRelay");
      _crosMuteRelay = crosMuteRelay.ArgumentNotNull("crosMuteRelay");
    }

    #region CrosBalanceRelay

    /// <summary>
    /// The internal backing field for the cros balance relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly ICrosBalanceRelay _crosBalanceRelay;

    /// <inheritdoc />
    public ICrosBalanceRelay CrosBalanceRelay
    {
      // Always returns the balance relay given to the constructor, which is never null.
      get { return _crosBalanceRelay; }
    }

    #endregion CrosBalanceRelay

    #region CrosMuteRelay

    /// <summary>
    /// The internal backing field for the cros mute relay.
    /// Initialize in constructor.
    /// </summary>
    private readonly ICrosMuteRelay _crosMuteRelay;

    /// <inheritdoc />
    public ICrosMuteRelay CrosMuteRelay
    {
      // Always returns the mute relay given to the constructor, which is never null.
      get { return _crosMuteRelay; }
    }

    #endregion CrosMuteRelay
  }
}
