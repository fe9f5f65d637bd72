namespace Norlebex.MobileApps.WapLinkPlus.Protocols.Common
{
  /// <summary>
  /// Indicates in which direction a volume is changed.
  /// </summary>
  public enum VolumeDirection
  {
    /// <summary>
    /// Increase the volume.
    /// </summary>
    Up,

    /// <summary>
    /// Decrease the volume.
    /// </summary>
    Down
  }
}
