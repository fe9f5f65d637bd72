namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Defines the audio interface types.
  /// </summary>
  public enum AisType
  {
    /// <summary>
    /// Undefined and unknown.
    /// </summary>
    Unknown,

    /// <summary>
    /// An A2DP profile.
    /// </summary>
    A2dp,

    /// <summary>
    /// An HFP profile.
    /// </summary>
    HandsFreeProfile,

    /// <summary>
    /// An 3.5mm wired audio jack interface.
    /// </summary>
    Jack,

    /// <summary>
    /// An wired euro connector interface.
    /// </summary>
    Euro
  }
}
