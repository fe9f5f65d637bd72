/*
 * Keeps the list of previously connected demo devices. The list starts from the descriptions of
 * the first discovery profile flagged as default. After that, each successful connect replaces the
 * whole list with the single device just connected. Disconnect notifications leave the list as it
 * is. The constructor builds the list before it subscribes to the connection.
 */
using System;
using System.Linq;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity
{
    public sealed class DeviceDescriptorProvider : IDeviceDescriptorProvider
    {
        private readonly BulkObservableCollection<IDeviceDescriptor> _previouslyConnectedDevices;
        private readonly IDeviceConnection _deviceConnection;

        public DeviceDescriptorProvider(IDemoDataProvider demoDataProvider, IDeviceConnection deviceConnection)
        {
            Guard.ArgumentNotNull(demoDataProvider, "demoDataProvider");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");
            _previouslyConnectedDevices = GetPreviouslyConnectedDevices(demoDataProvider);
            RegisterForEvents();
        }

        public IReadOnlyObservableCollection<IDeviceDescriptor> PreviouslyConnectedDevices
        { 
            get { return _previouslyConnectedDevices; }
        }

        private BulkObservableCollection<IDeviceDescriptor> GetPreviouslyConnectedDevices(
            IDemoDataProvider demoDataProvider)
        {
            // The first default profile wins. FirstOrDefault yields null when no profile is
            // default or when that profile's descriptions are null, and both cases throw.
            var deviceDescriptions = demoDataProvider.DiscoveryProfiles
                .Where(p => p.IsDefault)
                .Select(p => p.DiscoveredDeviceDescriptions)
                .FirstOrDefault();
            if (deviceDescriptions == null)
            {
                throw new InvalidOperationException("Could not find default discovery profile.");
            }

            return new BulkObservableCollection<IDeviceDescriptor>(deviceDescriptions.Select(DeviceDescriptionExtensions.ToDeviceDescriptor));
        }

        private void RegisterForEvents()
        {
            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
        }

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // Checks the connection's state rather than the event argument, because disconnect
            // events carry the last device too. For example, connecting to A and then
            // disconnecting leaves the list as [A].
            if (_deviceConnection.ConnectionState == DeviceConnectionState.Connected)
            {
                // ReplaceCollection swaps all items in one call, so after a connect the list holds
                // exactly the current device.
                _previouslyConnectedDevices.ReplaceCollection(new[] { _deviceConnection.CurrentDevice });
            }
        }
    }
}
