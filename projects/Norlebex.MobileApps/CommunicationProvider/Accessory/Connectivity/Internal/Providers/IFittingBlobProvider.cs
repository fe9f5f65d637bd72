/*
 * Reads fitting data over a WapLinkPlus master as two asynchronous byte-array fetches: blob info,
 * then blob.
 */
using System.Threading.Tasks;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.Providers
{
    public interface IFittingBlobProvider
    {
        Task<byte[]> GetFittingBlobInfoAsync(IWapLinkPlusMaster wapLinkPlusMaster);

        Task<byte[]> GetFittingBlobAsync(IWapLinkPlusMaster wapLinkPlusMaster);
    }
}
