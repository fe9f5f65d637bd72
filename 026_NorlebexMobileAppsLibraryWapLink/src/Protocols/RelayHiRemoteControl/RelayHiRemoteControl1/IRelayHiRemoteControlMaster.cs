using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;

using System.Threading.Tasks;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl1
{
    /// <summary>
    /// Defines the operations of an hearing instruments.
    /// </summary>
    public interface IRelayHiRemoteControlMaster : IRelayHiRemoteControlMasterCallbacksExtension1, IMasterProtocol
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
    }
}
