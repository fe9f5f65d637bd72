using System.Collections.Generic;
using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus.Protocols.Common;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;


namespace Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl
{
  /// <summary>
  /// Master's physical layer API of the RemoteAisControl protocol which sends requests and receives indications.
  /// </summary>
  public interface IRelayAisControlMaster : IMasterProtocol, IRelayAisControlMasterCallbacks
  {
    /// <summary>
    /// Get information about all available AISs.
    /// </summary>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task<IEnumerable<IAisDescriptor>> GetInfoForAllAisAsync();

    /// <summary>
    /// The audio interface name.
    /// </summary>
    /// <param name="aisId">The <see cref="IAisDescriptor"/>'s id.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task<string> GetAisNameAsync(byte aisId);

    /// <summary>
    /// Get information about a single AIS.
    /// </summary>
    /// <param name="aisId">The <see cref="IAisDescriptor"/>'s id.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task<IAisDescriptor> GetInfoForSingleAisAsync(byte aisId);

    /// <summary>
    /// Activates (or switches to) an audio interface.
    /// </summary>
    /// <param name="aisId">The <see cref="IAisDescriptor"/>'s id.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task ActivateAisAsync(byte aisId);

    /// <summary>
    /// Deactivates an audio interface.
    /// </summary>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task DeactivateAisAsync();

    /// <summary>
    /// Initiates a phone call action on the HFP audio interface.
    /// </summary>
    /// <remarks>
    /// Only effective, if the phone is configured as HFP audio interface device.
    /// </remarks>
    /// <param name="aisId">The <see cref="IAisDescriptor"/>'s id.</param>
    /// <param name="action">The <see cref="PhoneCallAction"/>.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task InitiatePhoneCallActionAsync(byte aisId, PhoneCallAction action);

    /// <summary>
    /// Changes the volume of the active AIS, if adjustable. This function has no effect if the current AIS is not adjustable.
    /// </summary>
    /// <param name="volumeDirection">The <see cref="VolumeDirection"/>.</param>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task ChangeVolumeAsync(VolumeDirection volumeDirection);

    /// <summary>
    /// Determines whether a stream from the AIS master is enabled.
    /// </summary>
    /// <returns>A task wrapping the asynchronous operation.</returns>
    /// <exception cref="WapLinkPlusException">Thrown if anything else goes wrong.</exception>
    Task<bool> IsStreamingEnabledAsync();
  }
}
