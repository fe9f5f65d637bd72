/*
 * Turns incoming version-2 master protocol indications into .NET events. Each handler logs the
 * message at Debug and converts hiSelection with ToHiActionSide. If no side comes back, it logs an
 * Error and returns without raising anything. An explicit program change raises
 * ToggleProgramChanged with a descriptor holding the side and the converted program id. A relative
 * "next" change raises ToggleProgramMovedToNext with only the side. The sender argument is not
 * used.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Preconditions;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    internal sealed class RelayHiRemoteControlMaster2Callbacks :
        IRelayHiRemoteControl_2MasterCallbacks, IRelayHiRemoteControlMaster2Callbacks, IRelayHiRemoteControlMasterCallbacksExtension1
    {
        public void ProgramChangeInd(IRelayHiRemoteControl_2Master sender, ProgramChangeInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Notified about explicit program toggle to: '{0}' for side: '{1}'", msg.endUserProgramId, msg.hiSelection);

            var side = msg.hiSelection.ToHiActionSide();
            // An unmapped selection ends the handler here, so subscribers only ever get a
            // converted side.
            if (!side.HasValue)
            {
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                return;
            }

            // The raw endUserProgramId is logged above, before conversion; the descriptor holds
            // the converted EndUserProgramId.
            var programDescriptor = new ProgramChangeDescriptor(side.Value, msg.endUserProgramId.ToEndUserProgramId());

            ToggleProgramChanged.Notify(this, new EventArgs<IProgramChangeDescriptor>(programDescriptor));
        }

        public void ProgramChangeNextInd(IRelayHiRemoteControl_2Master sender, ProgramChangeNextInd msg)
        {
            LogService.Log(this, LogSeverity.Debug, "Notified about relative toggle for side: '{0}'", msg.hiSelection);

            var side = msg.hiSelection.ToHiActionSide();
            if (!side.HasValue)
            {
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                return;
            }

            // A relative change carries no program id, so the event argument is the side alone.
            ToggleProgramMovedToNext.Notify(this, new EventArgs<HiActionSide>(side.Value));
        }

        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;
    }
}
