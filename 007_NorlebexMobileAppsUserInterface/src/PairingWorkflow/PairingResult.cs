namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Defines available pairing results.
    /// </summary>
    public enum PairingResult
    {
        /// <summary>
        /// Unknown result - Initial value
        /// </summary>
        Unknown,

        /// <summary>
        /// Connection okay
        /// </summary>
        Connected,

        /// <summary>
        /// Pairing failed
        /// </summary>
        PairingFailed,

        /// <summary>
        /// The partner is not fitted
        /// </summary>
        NotFitted,

        /// <summary>
        /// The fitting is not valid.
        /// </summary>
        InvalidFitting,

        /// <summary>
        /// Signal an application upgrade is required, since the streamer does not support streaming functionality
        /// </summary>
        ApplicationUpgradeRequired,

        /// <summary>
        /// Signal that an accessory is not supported
        /// </summary>
        AccessoryNotSupported,

        /// <summary>
        /// Signal an unknown connection failure
        /// </summary>
        UnknownConnectionFailure
    }
}
