namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// A generic interface for a slave protocol.
  /// </summary>
  public interface ISlaveProtocol
  {
    /// <summary>
    /// Registers the slave protocol.
    /// </summary>
    void Register();
  }
}
