using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
  /// <summary>
  /// Master's physical layer API of the RemoteAisControl protocol which receives indications.
  /// </summary>
  public interface IRelayAisControlMasterCallbacks : IProtocolCtrlCallbacks
  {
    /// <summary>
    /// A new audio interface was added.
    /// </summary>
    event EventHandler<EventArgs<byte>> AisAdded;

    /// <summary>
    /// An audio interface was removed.
    /// </summary>
    event EventHandler<EventArgs<byte>> AisRemoved;

    /// <summary>
    /// An audio interface changed its capability.
    /// </summary>
    event EventHandler<EventArgs<byte>> AisCapabilityChanged;

    /// <summary>
    /// An audio interface changed its state.
    /// </summary>
    event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;

    /// <summary>
    /// The maximum number of simultaneous Bluetooth devices was exceeded.
    /// </summary>
    event EventHandler MaximumBluetoothDevicesExceeded;

    /// <summary>
    /// The BT stream was enabled.
    /// </summary>
    event EventHandler StreamingEnabled;

    /// <summary>
    /// The BT stream was disabled.
    /// </summary>
    event EventHandler StreamingDisabled;
  }
}
