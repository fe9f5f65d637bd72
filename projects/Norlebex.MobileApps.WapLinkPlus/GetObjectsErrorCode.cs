namespace Norlebex.MobileApps.WapLinkPlus
{
  /// <summary>
  /// Contains the possible error codes for getting objects.
  /// </summary>
  public enum GetObjectsErrorCode
  {
    /// <summary>
    /// No error found.
    /// </summary>
    None,

    /// <summary>
    /// Getting the objects failed.
    /// </summary>
    Failed,

    /// <summary>
    /// Getting the objects failed due to a timeout.
    /// </summary>
    Timeout,

    /// <summary>
    /// One or more Object IDs are invalid.
    /// Note: Invalid means that the objects are unknown or \ and must not necessarily be written to the master.
    /// </summary>
    InvalidObjectId,

    /// <summary>
    /// The result message exceeds the protocol limit.
    /// </summary>
    ExceededRequestLength,

    /// <summary>
    /// The data object exceeds the protocol limit.
    /// </summary>
    ExceededResponseLength
  }
}
