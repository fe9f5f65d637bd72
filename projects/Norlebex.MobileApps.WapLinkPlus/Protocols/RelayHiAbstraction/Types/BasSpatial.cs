namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Class indicating the possible state of the <c>BasSpatial ObjId</c>.
  /// </summary>
  public enum BasSpatial
  {
    /// <summary>
    /// Indicating the front direction.
    /// </summary>
    Front = 0,

    /// <summary>
    /// Indicating the right direction.
    /// </summary>
    Right = 3,

    /// <summary>
    /// Indicating the left direction.
    /// </summary>
    Left = 4,

    /// <summary>
    /// Indicating the back direction.
    /// </summary>
    Back = 7,

    /// <summary>
    /// Indicating that there is no Bas loaded.
    /// </summary>
    NoTarget = 8,

    /// <summary>
    /// Indicating that the user has touched the Bas controll to freely control the hear.
    /// </summary>
    Disengaged = 9,

    /// <summary>
    /// Indicating that the state is unmapped, i.e. unknown.
    /// </summary>
    Unknown = 10,

    /// <summary>
    /// Indicating that there is no state.
    /// </summary>
    Invalid = 255
  }
}
