/*
 * Relay that activates a stream by its byte identifier, deactivates streaming without naming a
 * stream, sends call actions to a stream, and steps stream volume by direction. The
 * VolumeDirection alias pins that name to the common model type.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Streaming;

using VolumeDirection = Norlebex.MobileApps.Model.Common.VolumeDirection;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.Stream
{
    public interface IStreamControlRelay : IRelay
    {
        Task ActivateStreamAsync(byte streamIdentifier);


        Task DeactivateStreamAsync();


        Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action);


        Task ChangeVolumeAsync(VolumeDirection volumeDirection);
    }
}
