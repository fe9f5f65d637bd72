namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Indicating the state of an audio interface.
  /// </summary>
  public enum AisState : byte
  {
    /// <summary>
    /// Undefined and unknown.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Audio interface is not usable.
    /// </summary>
    Absent = 1,

    /// <summary>
    /// Audio interface is connected, ready for streaming and usable for TS control.
    /// </summary>
    Available = 2,

    /// <summary>
    /// HFP Ringing state of the audio interface (HFP only).
    /// </summary>
    Ringing = 3,

    /// <summary>
    /// Audio interface is connected, streaming.
    /// </summary>
    Active,
  }
}
