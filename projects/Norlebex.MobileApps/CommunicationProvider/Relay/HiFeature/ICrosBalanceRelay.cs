/*
 * Relay that sets the CROS balance to a byte position.
 */
using System.Threading.Tasks;


namespace Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature
{
    public interface ICrosBalanceRelay : IRelay
    {
        Task SetBalancePositionAsync(byte balancePosition);
    }
}
