using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.ProductCatalog;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion
{
    /// <summary>
    /// Reads the accessory's API version over an opened WAP connection rather than from the link
    /// master directly.
    /// </summary>
    public interface IVersionProvider
    {
        /// <summary>
        /// Gets the API version asynchronous.
        /// </summary>
        /// <param name="connection">The connection</param>
        /// <returns>The accessory version provider result</returns>
        Task<AccessoryVersionInfo> GetApiVersionAsync(IWapConnection connection);
    }
}
