namespace Norlebex.MobileApps.WapLinkPlus.Protocols.Common
{
  /// <summary>
  /// Indicates the left or right action side.
  /// </summary>
  public enum HiActionSide
  {
    /// <summary>
    /// Left side
    /// </summary>
    Left,

    /// <summary>
    /// Right side
    /// </summary>
    Right,

    /// <summary>
    /// Left and right sides
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    Both
  }
}
