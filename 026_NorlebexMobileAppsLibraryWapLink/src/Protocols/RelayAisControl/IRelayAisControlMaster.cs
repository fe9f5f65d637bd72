using System.Collections.Generic;
using System.Threading.Tasks;

using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl
{
    /// <summary>
    /// Represents the control interface of the ais fw module.
    /// </summary>
    public interface IRelayAisControlMaster : IMasterProtocol, IRelayAisControlMasterCallbacks
    {
        /// <summary>
        /// Returns the descriptions of all available Ais.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains the descriptor of all available Ais on success.</returns>
        Task<IEnumerable<IAisDescriptor>> GetInfoForAllAisAsync();

        /// <summary>
        /// Gets the name of the Ais.
        /// </summary>
        /// <param name="aisId">The Ais identifier.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the name of the <paramref name="aisId"/> on success.</returns>
        Task<string> GetAisNameAsync(byte aisId);

        /// <summary>
        /// Gets the info for a single ais.
        /// </summary>
        /// <param name="aisId">The Ais identifier.</param>
        /// <returns>Returns a <see cref="Task"/> that contains the ais descriptor on success.</returns>
        Task<IAisDescriptor> GetInfoForSingleAisAsync(byte aisId);

        /// <summary>
        /// Activates the Ais with the specified id.
        /// </summary>
        /// <param name="aisId">The Ais identifier.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous activate operation.</returns>
        Task ActivateAisAsync(byte aisId);
        
        /// <summary>
        /// Deactivates the active Ais.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous deactivate operation.</returns>
        Task DeactivateAisAsync();

        /// <summary>
        /// Initiates a phone call action.
        /// </summary>
        /// <param name="aisId">The Ais identifier.</param>
        /// <param name="action">The phone call action.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous initiate operation.</returns>
        Task InitiatePhoneCallActionAsync(byte aisId, PhoneCallAction action);

        /// <summary>
        /// Changes the volume in the specified direction.
        /// </summary>
        /// <param name="volumeDirection">The volume direction.</param>
        /// <returns>Returns a <see cref="Task"/> that represents the asynchronous change operation.</returns>
        Task ChangeVolumeAsync(VolumeDirection volumeDirection);

        /// <summary>
        /// Returns if the active Ais is currently streaming.
        /// </summary>
        /// <returns>Returns a <see cref="Task"/> that contains <c>true</c> if the device is currently streaming on success; otherwise, <c>false</c>.</returns>
        Task<bool> IsStreamingEnabledAsync();
    }
}
