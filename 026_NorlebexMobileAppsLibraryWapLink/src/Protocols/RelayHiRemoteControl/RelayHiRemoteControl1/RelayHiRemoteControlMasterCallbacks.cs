/*
 * Turns program-change indications from the relay remote-control master into .NET events. Each
 * handler logs the message, then maps its hiSelection to a HiActionSide. If no side maps, it logs
 * an error and drops the message. Otherwise an explicit change raises ToggleProgramChanged with
 * the side and program id, and a relative change raises ToggleProgramMovedToNext with the side
 * only.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1.Types;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal sealed class RelayHiRemoteControlMasterCallbacks 
        : IRelayHiRemoteControlMasterCallbacks
        , IRelayHiRemoteControlMasterCallbacksExtension1
    {
        #region Public API Methods

        public RelayHiRemoteControlMasterCallbacks()
        {
        }

        #endregion


        #region IRelayHiRemoteControlMasterCallbacks interface implementation

        /// <summary>
        /// Handles an explicit switch to a given program.
        /// </summary>
        public void ProgramChangeInd(IRelayHiRemoteControlMaster sender, ProgramChangeInd msg)
        {
            LogService.Log(this, LogSeverity.Information, "Notified about explicit program toggle to: '{0}' for side: '{1}'", msg.endUserProgramId, msg.hiSelection);
            // A null result means the selection has no side. That case is rejected below rather
            // than passed on.
            var side = msg.hiSelection.ToHiActionSide();
            if (!side.HasValue)
            {
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                // Returning here means subscribers never receive an event for a selection that has
                // no side.
                return;
            }

            // The descriptor is built only after the side is checked. The raw program id is
            // converted to an end-user program id here.
            var toggleDescriptor = new ProgramChangeDescriptor(side.Value, msg.endUserProgramId.ToEndUserProgramId());
            ToggleProgramChanged.Notify(this, new EventArgs<IProgramChangeDescriptor>(toggleDescriptor));
        }

        /// <summary>
        /// Handles a relative step to the next program. The message carries no target id, so the
        /// event carries just the side.
        /// </summary>
        public void ProgramChangeNextInd(IRelayHiRemoteControlMaster sender, ProgramChangeNextInd msg)
        {
            LogService.Log(this, LogSeverity.Information, "Notified about relative toggle for side: '{0}'", msg.hiSelection);
            var side = msg.hiSelection.ToHiActionSide();
            if (!side.HasValue)
            {
                LogService.Log(this, LogSeverity.Error, "Unknown side '{0}' ignoring indication.", msg.hiSelection);
                return;
            }

            ToggleProgramMovedToNext.Notify(this, new EventArgs<Protocols.Common.HiActionSide>(side.Value));
        }

        #endregion


        #region IRelayHiRemoteControlMasterCallbacksExtension1 interface implementation

        /// <summary>
        /// Raised only from ProgramChangeInd, and only for an indication whose side mapped.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;
        public event EventHandler<EventArgs<Protocols.Common.HiActionSide>> ToggleProgramMovedToNext;

        #endregion
    }
}
