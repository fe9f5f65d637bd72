/*
 * Pairs the relay that changes toggle programs with the relay that reports program changes.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.ToggleProgram;


namespace Norlebex.MobileApps.CommunicationProvider.Provider
{
    public interface IToggleProgramRelayProvider
    {
        IToggleProgramControlRelay ToggleProgramControlRelay { get; }


        IToggleProgramNotificationRelay ToggleProgramNotificationRelay { get; }
    }
}
