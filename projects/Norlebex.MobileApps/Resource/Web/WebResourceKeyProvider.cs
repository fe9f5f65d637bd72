/*
 * Supplies the resource key of the web service configuration by qualifying the Web root through
 * the base class's GetQualifiedName.
 */
namespace Norlebex.MobileApps.Resource.Web
{
    public sealed class WebResourceKeyProvider : ResourceKeyProviderBase, IWebResourceKeyProvider
    {
        private const string WebResourceRoot = "Web";

        public WebResourceKeyProvider()
        {
        }

        public string WebServiceConfigurationKey
        {
            get { return GetQualifiedName(WebResourceRoot); }
        }
    }
}
