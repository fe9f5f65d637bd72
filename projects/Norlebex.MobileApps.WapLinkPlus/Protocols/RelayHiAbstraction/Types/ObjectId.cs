namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Class indicating which <c>ObjId</c> is currently in a group.
  /// </summary>
  public enum ObjectId
  {
    /// <summary>
    /// Indicating a ghost state.
    /// </summary>
    GhostAutomatState = 0xFFF0,

    /// <summary>
    /// Indicating a  reverberation state.
    /// </summary>
    BasSpatial = 0xFFE0,

    /// <summary>
    /// Indicating a acoustic feedback blocker automat index state.
    /// </summary>
    AutomatIndex = 0xFDF0,

    /// <summary>
    /// Indicating a acoustic feedback blocker automat state.
    /// </summary>
    AutomatState = 0xFDE0,

    /// <summary>
    /// Indicating a program state.
    /// </summary>
    EndUserProgram = 0xFDD0
  }
}
