using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Contains all user actions for streaming program management.
    /// </summary>
    public interface IUserActionStreamingProgramControlRelay : IRelay
    {
        /// <summary>
        /// Used to activate a stream.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <returns>A Task for async waiting.</returns>
        Task ActivateStreamAsync(byte streamIdentifier);

        /// <summary>
        /// Used to deactivate the active stream.
        /// </summary>
        /// <returns>A Task for async waiting.</returns>
        Task DeactivateStreamAsync();

        /// <summary>
        /// Sends a phone stream call action.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <param name="action">The stream call action.</param>
        /// <returns>A Task for async waiting.</returns>
        Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action);

        /// <summary>
        /// This method is used to change the volume of the current stream.
        /// </summary>
        /// <param name="volumeDirection">The volume direction.</param>
        /// <returns>A Task for async waiting.</returns>
        Task ChangeVolumeAsync(VolumeDirection volumeDirection);

        /// <summary>
        /// This method is used to pause the specified stream.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <returns>A Task for async waiting.</returns>
        Task PauseStreamAsync(byte streamIdentifier);

        /// <summary>
        /// This method is used to resume the specified stream.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <returns>A Task for async waiting.</returns>
        Task ResumeStreamAsync(byte streamIdentifier);

        /// <summary>
        /// This method is used to pause the stream phone stream.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <returns>A Task for async waiting.</returns>
        Task PausePhoneStreamAsync(byte streamIdentifier);

        /// <summary>
        /// This method is used to resume the stream phone stream.
        /// </summary>
        /// <param name="streamIdentifier">The targeted stream id.</param>
        /// <returns>A Task for async waiting.</returns>
        Task ResumePhoneStreamAsync(byte streamIdentifier);
    }
}
