using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common
{
  /// <summary>
  /// Master's physical layer API of the RelayHiRemoteControl protocol extension 1 which receives indications.
  /// </summary>
  // ReSharper disable once InconsistentNaming
  public interface IRelayHiRemoteControlMasterCallbacksExtension1 : IProtocolCtrlCallbacks
  {
    /// <summary>
    /// The current toggle program changed in the hearing instrument.
    /// </summary>
    event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

    /// <summary>
    /// The current toggle program moved to the next program and wrapped as the last is reached.
    /// </summary>
    event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;
  }
}
