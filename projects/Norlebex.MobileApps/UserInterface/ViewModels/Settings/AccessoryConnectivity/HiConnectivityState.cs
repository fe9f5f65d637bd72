namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity
{
    public enum HiConnectivityState
    {
        /// <summary>
        /// Absent means no instrument on that side, so it cannot be tested; Unknown means the side
        /// is present but has not been answered yet.
        /// </summary>
        Absent,
        Unknown,
        NotConnected,
        Connected,
        Disorder,
        StreamingInProgress,
        // A connected instrument that isn't streaming stands by; the screen names it so.
        StandBy = Connected
    }
}
