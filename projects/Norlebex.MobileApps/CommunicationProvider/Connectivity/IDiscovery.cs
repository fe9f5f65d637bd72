/*
 * Declares device discovery. Start and Stop bracket the period in which DiscoveredDevices is
 * filled, and DiscoveredDevicesChanged is the event that goes with that collection. PairAsync
 * pairs one descriptor and returns a bool result, while its CancellationToken lets the caller
 * abandon the pairing before it completes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core.Collections;


namespace Norlebex.MobileApps.CommunicationProvider.Connectivity
{
    public interface IDiscovery
    {
        //------------------------------------------------------------------------------------------------
        //  Events
        //------------------------------------------------------------------------------------------------
        #region Events

        event EventHandler DiscoveredDevicesChanged;
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Properties
        //------------------------------------------------------------------------------------------------
        #region Properties

        IReadOnlyObservableCollection<IDeviceDescriptor> DiscoveredDevices { get; }
        #endregion

        //------------------------------------------------------------------------------------------------
        //  Methods
        //------------------------------------------------------------------------------------------------
        #region Methods

        void Start();


        void Stop();


        /// <summary>
        /// The descriptor passed in is of the same type as the entries in DiscoveredDevices, so an
        /// entry from that collection can be passed here directly.
        /// </summary>
        Task<bool> PairAsync(IDeviceDescriptor deviceDescriptor, CancellationToken cancellationToken);
        #endregion
    }
}
