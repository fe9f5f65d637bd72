using System.Threading.Tasks;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    /// <summary>
    /// Reads the version through an IWapLinkPlusMaster, unlike IVersionProvider which takes a
    /// wrapped IWapConnection.
    /// </summary>
    public interface IAccessoryVersionProvider
    {
        /// <summary>
        /// Gets the API version asynchronous.
        /// </summary>
        /// <param name="wapLinkPlusMaster">The wap link plus master</param>
        /// <returns>The accessory version info</returns>
        Task<AccessoryVersionInfo> GetApiVersionAsync(IWapLinkPlusMaster wapLinkPlusMaster);
    }
}
