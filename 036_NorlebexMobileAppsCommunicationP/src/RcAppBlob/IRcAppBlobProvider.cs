/*
 * Reads from an open IWapConnection either the blob's GUID or, for a given GUID such as the first
 * call returns, the blob container, each wrapped in a result carrying success and failure details.
 */
namespace Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob
{
    using System;
    using System.Threading.Tasks;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
    using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;

    public interface IRcAppBlobProvider
    {
        Task<IRcAppBlobResult<Guid>> GetRcAppBlobGuidAsync(IWapConnection connection);

        Task<IRcAppBlobResult<RcAppBlobContainer>> GetRcAppBlobAsync(IWapConnection connection, Guid guid);
    }
}
