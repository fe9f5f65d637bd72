using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

namespace Norlebex.MobileApps.ProductCatalog.StreamerManagement
{
    /// <summary>
    /// Looks up the product information of a streamer by its device descriptor or name.
    /// </summary>
    public interface IStreamerProductInfoProvider
    {
        IStreamerProductInfo RetrieveProductInfo(IDeviceDescriptor descriptor);

        IStreamerProductInfo RetrieveStreamerProductInfoByName(string deviceName);

        IEnumerable<string> GetAllowedDeviceNames();
    }
}
