namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Indicates the state of an audio interface.
  /// </summary>
  public enum AisHandsFreeProfileState
  {
    /// <summary>
    /// Undefined and unknown.
    /// </summary>
    Unknown,

    /// <summary>
    /// QA not applicable for this audio interface (HFP).
    /// </summary>
    NotApplicable,

    /// <summary>
    /// Incoming single call
    /// </summary>
    RingingIn,

    /// <summary>
    /// Outgoing single call
    /// </summary>
    RingingOut,

    /// <summary>
    /// Incoming or outgoing call, Hearing instrument used as headset
    /// </summary>
    HsAudioActive,

    /// <summary>
    /// Incoming or outgoing call, Phone used as headset
    /// </summary>
    PhoneAudioActive,

    /// <summary>
    /// Active and held single call
    /// </summary>
    CallHold,

    /// <summary>
    /// Incoming multiple calls (3-way)
    /// </summary>
    Ringing3WC,

    /// <summary>
    /// Active multiple calls (3-way)
    /// </summary>
    Active3WC,

    /// <summary>
    /// Terminated multiple calls (3-way)
    /// </summary>
    Terminated3WC,

    /// <summary>
    /// Not possible to initiate a call
    /// </summary>
    DiallingNotPossible,

    /// <summary>
    /// Calling active
    /// </summary>
    DiallingActive,

    /// <summary>
    /// Calling terminated / cancelled
    /// </summary>
    DiallingCancelled,

    /// <summary>
    /// Ignore all HFP information in the Sonar message
    /// </summary>
    Ignore,

    /// <summary>
    /// Disconnected
    /// </summary>
    Disconnected
  }
}
