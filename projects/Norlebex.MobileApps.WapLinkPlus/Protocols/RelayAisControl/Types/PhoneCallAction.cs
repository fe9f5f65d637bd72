namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Indicates which actions are possible to perform on the current HFP call.
  /// </summary>
  public enum PhoneCallAction
  {
    /// <summary>
    /// Undefined and unknown.
    /// </summary>
    Unknown,

    /// <summary>
    /// Accept phone call.
    /// </summary>
    Accept,

    /// <summary>
    /// Reject phone call.
    /// </summary>
    Reject,
    
    /// <summary>
    /// Hang up phone call.
    /// </summary>
    HangUp,

    /// <summary>
    /// Hold phone call.
    /// </summary>
    Hold,

    /// <summary>
    /// Transfer audio to other party.
    /// </summary>
    Transfer,

    /// <summary>
    /// Make a call using voice dialing.
    /// </summary>
    VoiceDial,

    /// <summary>
    /// Repeat last number.
    /// </summary>
    Redial,

    /// <summary>
    /// Call central service number for zooming device.
    /// </summary>
    CallPredefinedNo,
  }
}
