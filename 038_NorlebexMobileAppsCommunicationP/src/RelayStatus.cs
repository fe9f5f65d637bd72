namespace Norlebex.MobileApps.CommunicationProvider
{
    public enum RelayStatus
    {
        /// <summary>
        /// Declared first, so it is the value of an unset status.
        /// </summary>
        NotConnected,
        NotSupported,
        Connected
    }
}
