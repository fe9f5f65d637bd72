using System;

using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common
{
    /// <summary>
    /// Defines the callbacks for the hearing instruments.
    /// </summary>
    public interface IRelayHiRemoteControlMasterCallbacksExtension1 : IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Occurs when the program changed.
        /// </summary>
        event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Occurs when the toggle program is moved to the next position.
        /// </summary>
        event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;
    }
}
