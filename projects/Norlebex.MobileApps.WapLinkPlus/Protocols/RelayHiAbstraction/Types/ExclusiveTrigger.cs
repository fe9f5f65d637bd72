namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Class indicating the possible state of the <c>ExclusiveTrigger ObjId</c>.
  /// </summary>
  public enum ExclusiveTrigger
  {
    /// <summary>
    /// Indicating that Music
    /// </summary>
    Music = 0,

    /// <summary>
    /// Indicating that Car
    /// </summary>
    Car = 1,

    /// <summary>
    /// Indicating that Asz
    /// </summary>
    Asz = 2,

    /// <summary>
    /// Indicating that the number of triggers
    /// </summary>
    NumberOfTriggers = 3,

    /// <summary>
    /// Indicating that Invalid value.
    /// </summary>
    NoTrigger = 255,

    /// <summary>
    /// Indicating that the access to the exclusive trigger is not possible.
    /// </summary>
    Unknown = 4,
  }
}
