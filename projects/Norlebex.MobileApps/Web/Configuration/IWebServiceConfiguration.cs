namespace Norlebex.MobileApps.Web.Configuration
{
    /// <summary>
    /// Configuration for the media support
    /// </summary>
    public interface IWebServiceConfiguration
    {
        /// <summary>
        /// Gets the media support service endpoint
        /// </summary>
        string SupportVideoServiceEndpoint { get; }
    }
}
