namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Generic interface to an HI device <c>ObjID</c>.
  /// </summary>
  public interface IDeviceObject
  {
    /// <summary>
    /// The bytes describing the <c>ObjID</c>.
    /// </summary>
    byte[] RawBytes { get; }
  }
}
