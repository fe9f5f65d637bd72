/*
 * Three distinct relay statuses; the other names are aliases, so Offline equals NotConnected and
 * Ready equals NotSupported.
 */
namespace Norlebex.MobileApps.CommunicationProvider
{
    public enum RelayStatus
    {
        NotConnected,
        NotSupported,
        Connected,
        Disconnected = NotConnected,
        Offline = NotConnected,
        Inactive = NotConnected,
        Active = Connected,
        Available = Connected,
        Ready = NotSupported
    }
}
