namespace Norlebex.MobileApps.Web.Configuration
{
    /// <summary>
    /// SupportMedia Web service configuration provider.
    /// </summary>
    public interface IWebServiceConfigurationProvider
    {
        /// <summary>
        /// Gets the web service configuration.
        /// </summary>
        /// <value>The web service configuration.</value>
        IWebServiceConfiguration WebServiceConfiguration { get; }
    }
}
