/*
 * Declares an asynchronous read of an accessory's API version from an already opened
 * IWapConnection, returned as AccessoryVersionInfo.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.ProductCatalog;

    public interface IVersionProvider
    {
        Task<AccessoryVersionInfo> GetApiVersionAsync(IWapConnection connection);
    }
}
