using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiAbstraction.Types
{
  /// <summary>
  /// Generic interface for a group of HI device <c>ObjID</c>s.
  /// </summary>
  public interface IDeviceObjectGroup {
    /// <summary>
    /// The time of capture in the HI.
    /// </summary>
    DateTime CaptureTime { get; }

    /// <summary>
    /// The device <c>ObjID</c>s.
    /// </summary>
    IEnumerable<IDeviceObject> DeviceObjects { get; }
  }
}
