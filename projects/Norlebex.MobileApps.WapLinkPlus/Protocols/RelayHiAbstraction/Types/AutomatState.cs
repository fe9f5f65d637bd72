namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Class indicating the possible state of the <c>AutomatState ObjId</c>.
  /// </summary>
  public enum AutomatState
  {
    /// <summary>
    /// Indicating that there is a mixed faction in the automat.
    /// </summary>
    MixedFraction = 0,

    /// <summary>
    /// Indicating that there is an exclusive faction in the automat.
    /// </summary>
    ExclusiveAs = 1,

    /// <summary>
    /// Indicating that there is no automat loaded.
    /// </summary>
    NoAutomatLoaded = 2,

    /// <summary>
    /// Indicating that the state is unmapped, i.e. unknown.
    /// </summary>
    Unknown = 3,

    /// <summary>
    /// Indicating that there is no state.
    /// </summary>
    Invalid = 255
  }
}
