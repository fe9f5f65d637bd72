/*
 * Supplies the web service configuration as a serialized string.
 */
namespace Norlebex.MobileApps.Resource.Web
{
    public interface IWebResourceProvider
    {
        string SerializedWebServiceConfiguration { get; }
    }
}
