/*
 * Relay offering two argument-free mute commands, MuteHiAsync and MuteCrosAsync.
 */
using System.Threading.Tasks;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface ICrosMuteRelay : IRelay
    {
        Task MuteHiAsync();

        Task MuteCrosAsync();
    }
}
