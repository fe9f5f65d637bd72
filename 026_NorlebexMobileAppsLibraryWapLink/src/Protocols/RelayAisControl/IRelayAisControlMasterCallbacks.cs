using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    /// <summary>
    /// Defines an interface for the callback functions for the ais control module.
    /// </summary>
    public interface IRelayAisControlMasterCallbacks : IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Occurs when an Ais was added.
        /// </summary>
        event EventHandler<EventArgs<byte>> AisAdded;

        /// <summary>
        /// Occurs when an Ais was removed.
        /// </summary>
        event EventHandler<EventArgs<byte>> AisRemoved;

        /// <summary>
        /// Occurs when an Ais changed its capability.
        /// </summary>
        event EventHandler<EventArgs<byte>> AisCapabilityChanged;

        /// <summary>
        /// Occurs when an Ais changed its state.
        /// </summary>
        event EventHandler<EventArgs<IAisStateDescriptor>> AisStateChanged;

        /// <summary>
        /// Occurs when too much bluetooth devices are connected.
        /// </summary>
        event EventHandler MaximumBluetoothDevicesExceeded;

        /// <summary>
        /// Occurs when the streaming is enabled.
        /// </summary>
        event EventHandler StreamingEnabled;

        /// <summary>
        /// Occurs when the streaming is disabled.
        /// </summary>
        event EventHandler StreamingDisabled;
    }
}
