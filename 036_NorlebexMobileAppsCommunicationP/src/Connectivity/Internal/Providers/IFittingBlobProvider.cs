/*
 * Declares two asynchronous reads over a WapLinkPlus master, for the fitting blob's info and for
 * the blob itself, both as raw bytes.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    using System.Threading.Tasks;
    using Norlebex.MobileApps.Library.WapLinkPlus;

    public interface IFittingBlobProvider
    {
        Task<byte[]> GetFittingBlobInfoAsync(IWapLinkPlusMaster wapLinkPlusMaster);

        Task<byte[]> GetFittingBlobAsync(IWapLinkPlusMaster wapLinkPlusMaster);
    }
}
