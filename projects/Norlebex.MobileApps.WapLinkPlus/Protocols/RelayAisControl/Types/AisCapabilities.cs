using System;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types
{
  /// <summary>
  /// Indicates the capabilities of an AiS.
  /// </summary>
  [Flags]
  public enum AisCapabilities
  {
    /// <summary>
    /// Undefined and unknown.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// No known capability.
    /// </summary>
    None = 1 << 0,

    /// <summary>
    /// When set the AiS allows adjusting the volume.
    /// </summary>
    IsVolumeAdjustable = 1 << 1,
  }
}
