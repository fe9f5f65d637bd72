/*
 * Adapts an IRelayHiRemoteControlMaster to IRelayHiRemoteControlMasterExtension1 by passing each
 * volume, microphone, zoom, program and beep command straight to the master and awaiting it. The
 * constructor subscribes to the master's two toggle-program events and raises them again from this
 * object, so listeners attach here instead of to the master.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    internal sealed class RelayHiRemoteControlMasterBasedExtension1 : IRelayHiRemoteControlMasterExtension1
    {

        private readonly IRelayHiRemoteControlMaster _master;

        public RelayHiRemoteControlMasterBasedExtension1(IRelayHiRemoteControlMaster master)
        {
            // The field has to be assigned before RegisterForEvents runs, because the
            // subscriptions go through it.
            _master = master.ArgumentNotNull("master");
            RegisterForEvents();
        }

        /// <summary>
        /// Like most commands here, the side defaults to Both and is passed to the master
        /// unchanged.
        /// </summary>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.ChangeVolumeAsync(direction, hiActionSide);
        }

        public async Task SetVolumeAsync(sbyte volume, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetVolumeAsync(volume, hiActionSide);
        }

        public async Task MuteMicAsync(bool mute, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.MuteMicAsync(mute, hiActionSide);
        }

        /// <summary>
        /// Zoom is the only command with no side argument.
        /// </summary>
        public async Task SetZoomAsync(ZoomPosition position)
        {
            await _master.SetZoomAsync(position);
        }

        public async Task SetNextProgramAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetNextProgramAsync(hiActionSide);
        }

        public async Task SetProgramAsync(EndUserProgramId program, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetProgramAsync(program, hiActionSide);
        }

        public async Task SendBeepAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SendBeepAsync(hiActionSide);
        }

        private void RegisterForEvents()
        {
            // The master's sender is dropped and this object is used instead, while the event
            // arguments are passed through as they are.
            _master.ToggleProgramChanged += (s, e) => ToggleProgramChanged.Notify(this, e);
            _master.ToggleProgramMovedToNext += (s, e) => ToggleProgramMovedToNext.Notify(this, e);
        }

        public event System.EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Carries only the side whose toggle program moved on.
        /// </summary>
        public event System.EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;
    }
}
