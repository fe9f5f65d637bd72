/*
 * Declares the API version lookup against a bare WapLinkPlus master, unlike IVersionProvider,
 * which takes the wrapping IWapConnection.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.Library.WapLinkPlus;
    using Norlebex.MobileApps.ProductCatalog;

    public interface IAccessoryVersionProvider
    {
        Task<AccessoryVersionInfo> GetApiVersionAsync(IWapLinkPlusMaster wapLinkPlusMaster);
    }
}
