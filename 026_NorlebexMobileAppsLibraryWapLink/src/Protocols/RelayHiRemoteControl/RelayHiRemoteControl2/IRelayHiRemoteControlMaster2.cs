using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    /// <summary>
    /// Defines the operations of an hearing instruments.
    /// </summary>
    public interface IRelayHiRemoteControlMaster2 : IRelayHiRemoteControlMasterCallbacksExtension1, IMasterProtocol
    {
        /// <summary>
        /// Changes the volume in the specified direction.
        /// </summary>
        /// <param name="direction">The direction the volume is changed.</param>
        /// <param name="actionSide">The hearing instrument that is changed.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets the specified volume.
        /// </summary>
        /// <param name="volume">The persistent volume value.</param>
        /// <param name="actionSide">The hearing instrument that is changed.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Muting the microphone of the hearing instruments.
        /// </summary>
        /// <param name="mute"><c>true</c> if the microphone shall be muted; otherwise, <c>false</c>.</param>
        /// <param name="actionSide">The hearing instrument that is changed.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets the zoom position of the hearing instruments.
        /// </summary>
        /// <param name="position">The zoom position.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SetZoomAsync(ZoomPosition position);

        /// <summary>
        /// Sets the next program.
        /// </summary>
        /// <param name="actionSide">The hearing instrument to be changed.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets the specified program.
        /// </summary>
        /// <param name="program">The program.</param>
        /// <param name="actionSide">The hearing instrument to be changed.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SetProgramAsync(EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sends a beep to the hearing instruments.
        /// </summary>
        /// <param name="actionSide">The hearing instrument that shall send the beep.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets the balance index.
        /// </summary>
        /// <param name="balanceIndex">The index of the balance.</param>
        /// <returns>Returns a <see cref="System.Threading.Tasks.Task"/> that completes on completion.</returns>
        Task SetBalanceIndexAsync(byte balanceIndex);

        /// <summary>
        /// Gets the balance position used for the cros muting.
        /// If a cros mute is applied (without remote control client being active)
        /// the Ear instruments must be set to this balance position.
        /// </summary>
        /// <value>The cros mute balance position.</value>
        byte CrosMuteBalancePosition { get; }

        /// <summary>
        /// Gets the balance position used for the hi muting.
        /// If a hi mute is applied (without remote control client being active)
        /// the Ear instruments must be set to this balance position.
        /// </summary>
        /// <value>The hi mute balance position.</value>
        byte HiMuteBalancePosition { get; }
    }
}
