namespace Norlebex.MobileApps.UserInterface.ViewModels.Settings.AccessoryConnectivity
{
    /// <summary>
    /// Defines the different connectivity states.
    /// </summary>
    public enum HiConnectivityState
    {
        /// <summary>
        /// Connectivity is not present.
        /// </summary>
        Absent,

        /// <summary>
        /// Connectivity is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Connectivity present but not connected.
        /// </summary>
        NotConnected,

        /// <summary>
        /// Connected
        /// </summary>
        Connected,
    }
}
