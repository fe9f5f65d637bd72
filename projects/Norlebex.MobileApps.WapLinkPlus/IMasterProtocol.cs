using System;

namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// A generic interface for a master protocol.
  /// </summary>
  public interface IMasterProtocol
  {
    /// <summary>
    /// Raised when the master connection is closed.
    /// </summary>
    event EventHandler Disconnected;
  }
}
