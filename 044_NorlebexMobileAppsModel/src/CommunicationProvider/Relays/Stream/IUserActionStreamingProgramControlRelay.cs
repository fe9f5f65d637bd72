using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.Model.Streaming;
using VolumeDirection = Norlebex.MobileApps.Model.Common.VolumeDirection;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream
{
    /// <summary>
    /// Defines an interface that manages the control of the streaming program.
    /// </summary>
    public interface IUserActionStreamingProgramControlRelay : IRelay
    {
        /// <summary>
        /// Activate a stream source asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the stream source to activate</param>
        Task ActivateStreamAsync(byte streamIdentifier);

        /// <summary>
        /// Deactivate a stream source asynchronously.
        /// </summary>
        Task DeactivateStreamAsync();

        /// <summary>
        /// Initiates the phone call action asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the Phone stream source</param>
        /// <param name="action">The Action that should be initiated on the Phone.
        /// Only an action that is supported by the Phone (via streamCapabilites) should be used here.</param>
        Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action);

        /// <summary>
        /// Changes the volume asynchronously.
        /// </summary>
        /// <param name="volumeDirection">The volume direction.</param>
        Task ChangeVolumeAsync(VolumeDirection volumeDirection);

        /// <summary>
        /// Pause a stream source asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the stream source to pause</param>
        Task PauseStreamAsync(byte streamIdentifier);

        /// <summary>
        /// Resume a stream source asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the stream source to resume</param>
        Task ResumeStreamAsync(byte streamIdentifier);

        /// <summary>
        /// Pauses the phone stream asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the stream source to pause</param>
        Task PausePhoneStreamAsync(byte streamIdentifier);

        /// <summary>
        /// Resumes the phone stream asynchronously.
        /// </summary>
        /// <param name="streamIdentifier">IdentifierStreamIdentifier of the stream source to Resume</param>
        Task ResumePhoneStreamAsync(byte streamIdentifier);
    }
}
