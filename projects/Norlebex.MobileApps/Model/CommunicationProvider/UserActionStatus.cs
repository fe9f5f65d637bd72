namespace Norlebex.MobileApps.Model.CommunicationProvider
{
    /// <summary>
    /// Indicates whether or not a user action was succesful
    /// </summary>
    public enum UserActionStatus
    {
        /// <summary>
        /// User action was not successful
        /// </summary>        
        Failure,

        /// <summary>
        /// User action was successful
        /// </summary>        
        Success,
    }
}
