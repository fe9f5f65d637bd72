namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Describes available actions to react on a pairing failure.
    /// </summary>
    public enum PairingFailedAction
    {
        /// <summary>
        /// Retry the failed pairing.
        /// </summary>
        Retry,

        /// <summary>
        /// Abort the action and start over.
        /// </summary>
        StartOver,

        /// <summary>
        /// Cancel the pairing process.
        /// </summary>
        Cancel
    }
}
