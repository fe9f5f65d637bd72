using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client
{
    public interface IDevicePairing
    {
        /// <summary>
        /// Pairs (bonds) with the device of the given id; <c>true</c> if the device is paired afterwards.
        /// </summary>
        Task<bool> PairAsync(string deviceId, CancellationToken cancellationToken);
    }
}
