namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.RelayHiRemoteControl2
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common;
    using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;
    using Norlebex.Wap.Papi.Protocols.Common;

    /// <summary>
    /// Interface to the master side of RelayHiRemoteControl protocol v2.
    /// </summary>
    public interface IRelayHiRemoteControlMaster2 : IMasterProtocol, IRelayHiRemoteControlMasterCallbacksExtension1, IProtocolCtrlCallbacks
    {
        /// <summary>
        /// Gets value of CROS mute balance position.
        /// </summary>
        byte CrosMuteBalancePosition { get; }

        /// <summary>
        /// Gets Hi-only Speech Enhancement Level.
        /// </summary>
        byte HiMuteBalancePosition { get; }

        /// <summary>
        /// Changes volume on hi(s) in the specified side.
        /// </summary>
        /// <param name="direction">Direction of change.</param>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets volume on hi(s) to the specified value on the specified side.
        /// </summary>
        /// <param name="volume">New volume value.</param>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task SetVolumeAsync(sbyte volume, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Mutes or unmutes mic(s) in hi(s) in the specified side.
        /// </summary>
        /// <param name="mute">True to mute mic, false to unmute.</param>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task MuteMicAsync(bool mute, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets zoom on hi(s) to the specified position.
        /// </summary>
        /// <param name="position">New zoom position.</param>
        /// <returns>Task for this command.</returns>
        Task SetZoomAsync(ZoomPosition position);

        /// <summary>
        /// Sets next program in the specified side as an active program.
        /// </summary>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task SetNextProgramAsync(HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets the specified program in the specified side as an active program.
        /// </summary>
        /// <param name="program">New active program.</param>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task SetProgramAsync(EndUserProgramId program, HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sends Beep signal request to hi.
        /// </summary>
        /// <param name="actionSide">Side for the action.</param>
        /// <returns>Task for this command.</returns>
        Task SendBeepAsync(HiActionSide actionSide = HiActionSide.Both);

        /// <summary>
        /// Sets balance index in SE IO.
        /// </summary>
        /// <param name="balanceIndex">The balance.</param>
        /// <returns>Task for this request.</returns>
        Task SetBalanceIndexAsync(byte balanceIndex);
    }
}
