/*
 * Gives access to the two CROS relays, one for balance and one for muting.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface ICrosRelayProvider
    {
        ICrosBalanceRelay CrosBalanceRelay { get; }


        ICrosMuteRelay CrosMuteRelay { get; }
    }
}
