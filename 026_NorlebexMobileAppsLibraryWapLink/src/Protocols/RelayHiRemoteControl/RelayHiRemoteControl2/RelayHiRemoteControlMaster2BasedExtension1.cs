/*
 * Adapts a version-2 relay remote-control master to the extension-1 interface. Each command method
 * awaits the matching call on the wrapped master and passes its arguments through unchanged. The
 * master's two toggle events are raised again from this object, with this adapter as sender and
 * the original event arguments. The subscription is made once, in the constructor, so events flow
 * for the whole life of the adapter.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Preconditions;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    internal sealed class RelayHiRemoteControlMaster2BasedExtension1
        : IRelayHiRemoteControlMasterExtension1, IRelayHiRemoteControlMaster2Callbacks
    {
        /// <summary>
        /// The only state; assigned once in the constructor from the value Guard.ArgumentNotNull
        /// returns, and every method below delegates to it.
        /// </summary>
        private readonly IRelayHiRemoteControlMaster2 _master;

        public RelayHiRemoteControlMaster2BasedExtension1(IRelayHiRemoteControlMaster2 master)
        {
            _master = Guard.ArgumentNotNull(master, "master");

            // Must run after _master is assigned, because the handlers attach to _master's events
            // and would otherwise dereference an unset field.
            RegisterForEvents();
        }

        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        private void RegisterForEvents()
        {
            // The master's sender s is dropped and this adapter is passed instead; e goes through
            // unchanged, so subscribers get the same descriptor instance.
            _master.ToggleProgramChanged += (s, e) => ToggleProgramChanged.Notify(this, e);
            _master.ToggleProgramMovedToNext += (s, e) => ToggleProgramMovedToNext.Notify(this, e);
        }

        /// <summary>
        /// When the caller leaves out the side, HiActionSide.Both is used; awaiting the master's
        /// task lets its exceptions reach the caller.
        /// </summary>
        public async Task ChangeVolumeAsync(VolumeDirection direction, 
            HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.ChangeVolumeAsync(direction, hiActionSide);
        }

        public async Task SetVolumeAsync(sbyte volume, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetVolumeAsync(volume, hiActionSide);
        }

        public async Task MuteMicAsync(Boolean mute, HiActionSide hiActionSide = HiActionSide.Both)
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

        public async Task SetProgramAsync(EndUserProgramId program, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetProgramAsync(program, hiActionSide);
        }

        public async Task SendBeepAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SendBeepAsync(hiActionSide);
        }

        /// <summary>
        /// The name differs from the master's method, but the byte goes to SetBalanceIndexAsync
        /// unchanged.
        /// </summary>
        public async Task SendSetBalanceIndexAsync(byte balanceIndex)
        {
            await _master.SetBalanceIndexAsync(balanceIndex);
        }
    }
}
