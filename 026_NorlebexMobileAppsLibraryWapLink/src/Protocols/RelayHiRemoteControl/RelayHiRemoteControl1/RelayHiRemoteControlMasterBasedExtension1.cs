/*
 * Adapts an IRelayHiRemoteControlMaster to the extension interfaces by delegation. Each command
 * method awaits the same-named call on the wrapped master with its arguments unchanged. The
 * constructor subscribes to the master's two toggle-program events so they are re-raised with this
 * object as sender. The master must also implement the callbacks interface, since the subscription
 * casts it.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Library.WapLinkPlus.Utils;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal sealed class RelayHiRemoteControlMasterBasedExtension1 :
        IRelayHiRemoteControlMasterExtension1,
        IRelayHiRemoteControlMasterCallbacksExtension1
    {
        /// <summary>
        /// Raised whenever the master raises its own ToggleProgramChanged; the event args object is
        /// passed through as-is.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>>
            ToggleProgramChanged;

        public event EventHandler<EventArgs< HiActionSide>>
            ToggleProgramMovedToNext;

        private readonly IRelayHiRemoteControlMaster _master;

        /// <summary>
        /// The master is null-checked and stored before RegisterForEvents runs, because the
        /// subscription casts and reads _master.
        /// </summary>
        public RelayHiRemoteControlMasterBasedExtension1(IRelayHiRemoteControlMaster master)
        {
            _master = Guard.ArgumentNotNull(master, "master");
            RegisterForEvents();
        }

        /// <summary>
        /// The side defaults to Both, so a call that gives only the direction acts on both sides;
        /// the zoom command takes no side at all.
        /// </summary>
        public async Task ChangeVolumeAsync(VolumeDirection direction,
            HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.ChangeVolumeAsync(direction, hiActionSide);
        }

        public async Task SetVolumeAsync(sbyte volume,
            HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetVolumeAsync(volume, hiActionSide);
        }

        public async Task MuteMicAsync(bool mute,
            HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.MuteMicAsync(mute, hiActionSide);
        }

        public async Task SetZoomAsync(ZoomPosition position)
        {
            await _master.SetZoomAsync(position);
        }

        public async Task SetNextProgramAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetNextProgramAsync(hiActionSide);
        }

        public async Task SetProgramAsync(EndUserProgramId program,
            HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetProgramAsync(program, hiActionSide);
        }

        public async Task SendBeepAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SendBeepAsync(hiActionSide);
        }

        /// <summary>
        /// This is a direct cast, so a master that lacks
        /// IRelayHiRemoteControlMasterCallbacksExtension1 throws InvalidCastException from the
        /// constructor. The handlers ignore the master's sender and pass this instead.
        /// </summary>
        private void RegisterForEvents()
        {
            ((IRelayHiRemoteControlMasterCallbacksExtension1) _master).ToggleProgramChanged +=
                (s, e) => ToggleProgramChanged.Notify(this, e);

            ((IRelayHiRemoteControlMasterCallbacksExtension1) _master).ToggleProgramMovedToNext +=
                (s, e) => ToggleProgramMovedToNext.Notify(this, e);
        }
    }
}
