/*
 * Remembers at most one previously connected accessory device, kept under a fixed name key and
 * address key in key-value storage. It exposes that device as an observable collection. The
 * constructor loads the stored pair. Persist overwrites both keys and replaces the collection
 * contents with the new device, and Remove deletes both keys and empties it, so storage and
 * collection always change together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Core.Common;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Infrastructure.Storage;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class DeviceDescriptorProvider : IDeviceDescriptorProvider, IDeviceDescriptorStorage
    {
        private readonly IStorageService _storageService;
        private const string DeviceDescriptorNameKey = "CommunicationProvider.Accessory.Connectivity.DeviceDescriptorProvider.NameKey";
        private const string DeviceDescriptorAddressKey = "CommunicationProvider.Accessory.Connectivity.DeviceDescriptorProvider.IdKey";
        private readonly BulkObservableCollection<IDeviceDescriptor> _previouslyConnectedDevices = new BulkObservableCollection<IDeviceDescriptor>();

        public DeviceDescriptorProvider(IStorageService storageService)
        {
            _storageService = Guard.ArgumentNotNull(storageService, "storageService");
            // Starts with zero or one device, depending on whether both stored values are present.
            _previouslyConnectedDevices = new BulkObservableCollection<IDeviceDescriptor>(RetrieveAllPreviouslyConnectedDevices());
        }

        public IReadOnlyObservableCollection<IDeviceDescriptor> PreviouslyConnectedDevices
        {
            get { return _previouslyConnectedDevices; }
        }

        public void PersistPreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");

            // Throws ArgumentException for non-accessory descriptors before anything is stored.
            var accessoryDeviceDescriptor = EnsureIsAccessoryDeviceDescriptor(deviceDescriptor);

            // Contains uses Equals, so a DeviceDescriptor with the same name and address counts as
            // already stored and nothing is written.
            if (_previouslyConnectedDevices.Contains(deviceDescriptor))
            {
                return;
            }

            _storageService.StoreString(DeviceDescriptorNameKey, accessoryDeviceDescriptor.Name);
            _storageService.StoreString(DeviceDescriptorAddressKey, accessoryDeviceDescriptor.Address);
            // Replacing rather than adding keeps a single entry, matching the single pair of
            // storage keys; persisting device B after A leaves only B.
            _previouslyConnectedDevices.ReplaceCollection(new[] { deviceDescriptor });
        }

        public void RemovePreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");
            EnsureIsAccessoryDeviceDescriptor(deviceDescriptor);

            // A descriptor that isn't the remembered one leaves storage untouched.
            if (!_previouslyConnectedDevices.Contains(deviceDescriptor))
            {
                return;
            }

            _storageService.Remove(DeviceDescriptorAddressKey);
            _storageService.Remove(DeviceDescriptorNameKey);
            _previouslyConnectedDevices.Clear();
        }

        private IEnumerable<IDeviceDescriptor> RetrieveAllPreviouslyConnectedDevices()
        {
            List<IDeviceDescriptor> descriptors = new List<IDeviceDescriptor>();
            var name = _storageService.RetrieveString(DeviceDescriptorNameKey);
            var address = _storageService.RetrieveString(DeviceDescriptorAddressKey);

            // Both values must be non-blank; if only one is stored, for example a name without an
            // address, no device is loaded.
            if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(address))
            {
                descriptors.Add(new DeviceDescriptor(name, address));
            }

            return descriptors;
        }

        private IAccessoryDeviceDescriptor EnsureIsAccessoryDeviceDescriptor(IDeviceDescriptor deviceDescriptor)
        {
            var returnDesc = deviceDescriptor as IAccessoryDeviceDescriptor;
            if (returnDesc == null)
            {
                // The message names the runtime type of the rejected descriptor.
                var message = string.Format(CultureInfo.InvariantCulture, "Unexpected attempt to store an non accessory device descriptor: '{0}'", deviceDescriptor.GetType().Name);
                throw new ArgumentException(message, "deviceDescriptor");
            }

            return returnDesc;
        }
    }
}
