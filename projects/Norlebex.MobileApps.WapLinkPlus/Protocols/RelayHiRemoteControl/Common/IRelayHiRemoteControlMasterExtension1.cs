using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Types;

namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayHiRemoteControl.Common
{
  /// <summary>
  /// Master's physical layer API of the RelayHiRemoteControl protocol extension 1 which sends requests.
  /// </summary>
  // ReSharper disable once InconsistentNaming
  public interface IRelayHiRemoteControlMasterExtension1 : IRelayHiRemoteControlMasterCallbacksExtension1
  {
    /// <summary>
    /// Increases/decreases the volume of a hearing instrument.
    /// </summary>
    /// <param name="direction">Indicating in which direction the volume should be controlled.</param>
    /// <param name="hiActionSide"> Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task ChangeVolumeAsync(VolumeDirection direction, HiActionSide hiActionSide = HiActionSide.Both);

    /// <summary>
    /// Sets the relative volume of a hearing instrument between -1 and 1 - 0 while 0 means the normal/standard volume (100%).
    /// Has no effect if the HI volume is not adjustable.
    /// </summary>
    /// <param name="volume">The volume in 1% steps. Values from -100 to +100.</param>
    /// <param name="hiActionSide">Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task SetVolumeAsync(sbyte volume, HiActionSide hiActionSide = HiActionSide.Both);
    
    /// <summary>
    /// Mutes/Un-mutes the mic of the hearing instrument.
    /// </summary>
    /// <param name="mute">A flag indicating if the mic should be muted or not.</param>
    /// <param name="hiActionSide"> Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task MuteMicAsync(bool mute, HiActionSide hiActionSide = HiActionSide.Both);
    
    /// <summary>
    /// Sets the zoom to a fixed position.
    /// </summary>
    /// <param name="position">Indicating the fix position which can be applied. Can be a soft position.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task SetZoomAsync(ZoomPosition position);

    /// <summary>
    /// Switches the current HI program to the next one.
    /// </summary>
    /// <param name="hiActionSide">Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task SetNextProgramAsync(HiActionSide hiActionSide = HiActionSide.Both);
    
    /// <summary>
    /// Switches the current HI program to a the given <paramref name="program"/>.
    /// </summary>
    /// <param name="program">The program to switch to.</param>
    /// <param name="hiActionSide">Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task SetProgramAsync(EndUserProgramId program, HiActionSide hiActionSide = HiActionSide.Both);

    /// <summary>
    /// Activates a beep in the HI.
    /// </summary>
    /// <param name="hiActionSide"> Indicates that the side to change.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    System.Threading.Tasks.Task SendBeepAsync(HiActionSide hiActionSide = HiActionSide.Both);
  }
}
