using System;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    /// <summary>
    /// Implementation of <see cref="IRelayHiRemoteControlMaster2"/> based extension1 <see cref="IRelayHiRemoteControlMasterExtension1"/>.
    /// </summary>
    internal sealed class RelayHiRemoteControlMaster2BasedExtension1 : IRelayHiRemoteControlMasterExtension1
    {
        #region Private fields

        /// <summary>
        /// The protocol master.
        /// </summary>
        private readonly IRelayHiRemoteControlMaster2 _master;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayHiRemoteControlMaster2BasedExtension1"/> class.
        /// </summary>
        /// <param name="master">The protocol master to use in extension.</param>
        public RelayHiRemoteControlMaster2BasedExtension1(IRelayHiRemoteControlMaster2 master)
        {
            // Assigned before RegisterForEvents runs, because that method subscribes to the
            // master's events through this field.
            _master = Guard.ArgumentNotNull(master, nameof(master));
            // The handlers added here capture this instance, so the master keeps it reachable for
            // as long as it holds them; nothing in this class removes them.
            RegisterForEvents();
        }

        #endregion

        #region IRelayHiRemoteControlMasterExtension1 members

        /// <summary>
        /// Send command to increase or decrease volume.
        /// </summary>
        /// <param name="direction">Direction of volume change.</param>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide hiActionSide = HiActionSide.Both)
        {
            // Because this method is async, an exception thrown by the master call surfaces
            // through the returned task rather than at the call site. The other forwarding methods
            // behave the same way.
            await _master.ChangeVolumeAsync(direction, hiActionSide);
        }

        /// <summary>
        /// Send command to set volume to specific value.
        /// </summary>
        /// <param name="volume">New volume in a range of <see cref="VolumeInfo.MinVolume"/> and <see cref="VolumeInfo.MaxVolume"/>.</param>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SetVolumeAsync(sbyte volume, HiActionSide hiActionSide = HiActionSide.Both)
        {
            // No range check is done here; the volume goes to the master exactly as given.
            await _master.SetVolumeAsync(volume, hiActionSide);
        }

        /// <summary>
        /// Send command to mute MIC.
        /// </summary>
        /// <param name="mute">Specifies if mic will be mute/unmute.</param>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task MuteMicAsync(bool mute, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.MuteMicAsync(mute, hiActionSide);
        }

        /// <summary>
        /// Send command to set zoom to specific position.
        /// </summary>
        /// <param name="position">Zoom position.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SetZoomAsync(ZoomPosition position)
        {
            await _master.SetZoomAsync(position);
        }

        /// <summary>
        /// Send command to switch to next program.
        /// </summary>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SetNextProgramAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetNextProgramAsync(hiActionSide);
        }

        /// <summary>
        /// Send command to switch to next program with defined ID.
        /// </summary>
        /// <param name="program">Program id <see cref="EndUserProgramId"/>.</param>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SetProgramAsync(EndUserProgramId program, HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SetProgramAsync(program, hiActionSide);
        }

        /// <summary>
        /// Send command to make a beep in the hearing instrument.
        /// </summary>
        /// <param name="hiActionSide">The hearing instrument to which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SendBeepAsync(HiActionSide hiActionSide = HiActionSide.Both)
        {
            await _master.SendBeepAsync(hiActionSide);
        }

        /// <summary>
        /// Send command to set balance.
        /// </summary>
        /// <param name="balanceIndex">The balance index with which the command should be set.</param>
        /// <returns>Task that encapsulates the action.</returns>
        public async Task SendSetBalanceIndexAsync(byte balanceIndex)
        {
            // The extension's SendSetBalanceIndexAsync maps onto the master's
            // SetBalanceIndexAsync, and balance takes no side argument.
            await _master.SetBalanceIndexAsync(balanceIndex);
        }

        #endregion

        #region IRelayHiRemoteControlMasterCallbacksExtension1 members

        /// <summary>
        /// Event that is fired when the toggle program changed request is received from the Accessory.
        /// </summary>
        public event EventHandler<EventArgs<IProgramChangeDescriptor>> ToggleProgramChanged;

        /// <summary>
        /// Event that is fired when the toggle program moved to next request is received from the Accessory.
        /// </summary>
        public event EventHandler<EventArgs<HiActionSide>> ToggleProgramMovedToNext;

        #endregion

        #region Private methods

        /// <summary>
        /// Registers for events.
        /// </summary>
        private void RegisterForEvents()
        {
            // The sender is replaced by this extension, so subscribers never see the master as
            // sender; the event args object is passed on as received. The lambda reads
            // ToggleProgramChanged when the master raises its event, so handlers added after
            // construction are still reached.
            _master.ToggleProgramChanged += (s, e) => ToggleProgramChanged.Notify(this, e);
            // Same forwarding as above; the HiActionSide args tell which side asked to move to the
            // next program.
            _master.ToggleProgramMovedToNext += (s, e) => ToggleProgramMovedToNext.Notify(this, e);
        }

        #endregion
    }
}
