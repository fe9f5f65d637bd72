/*
 * Device discovery contract: Start and Stop control a search whose results appear in
 * DiscoveredDevices, which listeners observe through PropertyChanged.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.AppService
{
    public interface IDiscovery : INotifyPropertyChanged
    {
        IReadOnlyList<DeviceInfo> DiscoveredDevices { get; }

        void Start();

        void Stop();

        /// <summary>
        /// Pairs a device taken from DiscoveredDevices, and the token lets a caller cancel.
        /// </summary>
        Task PairAsync(DeviceInfo device, CancellationToken cancellationToken);
    }
}
