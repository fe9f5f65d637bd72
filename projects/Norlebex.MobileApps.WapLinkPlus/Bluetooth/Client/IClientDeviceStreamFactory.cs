using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    public interface IClientDeviceStreamFactory
    {
        /// <summary>
        /// Opens a byte stream to the device of the given id.
        /// </summary>
        Task<DeviceStream> CreateDeviceStreamAsync(string deviceId, CancellationToken cancellationToken);
    }
}
