/*
 * Remembers at most one previously connected accessory, stored as a name string and an address
 * string in the storage service and mirrored in an observable collection. Storage is read once at
 * construction. Persisting another device overwrites both strings and replaces the collection's
 * content; removing the held device deletes both strings and empties the collection. Both public
 * methods reject descriptors that are not accessory descriptors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Infrastructure.Storage;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    /// <summary>
    /// Provides access to previously connected device(s) and do manage the history of
    /// previously connected devices.
    /// </summary>
    /// <seealso cref="Norlebex.MobileApps.CommunicationProvider.Connectivity.IDeviceDescriptorProvider" />
    public sealed class DeviceDescriptorProvider : IDeviceDescriptorProvider, IDeviceDescriptorStorage
    {
        private readonly IStorageService _storageService;
        private readonly BulkObservableCollection<IDeviceDescriptor> _previouslyConnectedDevices =
                new BulkObservableCollection<IDeviceDescriptor>();

	    /// <summary>
	    /// The two keys form one record; a device is loaded only if both hold non-blank text.
	    /// </summary>
	    private const string DeviceDescriptorNameKey = "CommunicationProvider.Accessory.Connectivity.DeviceDescriptorProvider.NameKey";
        private const string DeviceDescriptorAddressKey = "CommunicationProvider.Accessory.Connectivity.DeviceDescriptorProvider.IdKey";

        public DeviceDescriptorProvider(IStorageService storageService)
	    {
            _storageService = Guard.ArgumentNotNull(storageService, "storageService");
            // Storage is read only here, so later changes written to these keys outside this class
            // are not seen.
            _previouslyConnectedDevices = new BulkObservableCollection<IDeviceDescriptor>(RetrieveAllPreviouslyConnectedDevices());
        }

        public IReadOnlyObservableCollection<IDeviceDescriptor> PreviouslyConnectedDevices
        {
            get { return _previouslyConnectedDevices; }
        }

        public void PersistPreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");
            // Throws ArgumentException for a non-accessory descriptor before storage is touched.
            var concreteDevice = EnsureIsAccessoryDeviceDescriptor(deviceDescriptor);

            // Contains uses Equals, so for DeviceDescriptor a device with the same name and
            // address is a no-op.
            if (_previouslyConnectedDevices.Contains(deviceDescriptor))
            {
                return;
            }

            _storageService.StoreString(DeviceDescriptorNameKey, concreteDevice.Name);
            _storageService.StoreString(DeviceDescriptorAddressKey, concreteDevice.Address);
            // Replaces the whole content in one bulk change. Example: with A held, persisting B
            // leaves only B in the collection and in storage.
            _previouslyConnectedDevices.ReplaceCollection(new[] { deviceDescriptor });
        }

        public void RemovePreviouslyConnectedDevice(IDeviceDescriptor deviceDescriptor)
        {
            Guard.ArgumentNotNull(deviceDescriptor, "deviceDescriptor");
            EnsureIsAccessoryDeviceDescriptor(deviceDescriptor);

            // Only the held device can be removed; any other device leaves storage and the
            // collection unchanged.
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
            var devices = new List<IDeviceDescriptor>();
            var descriptorName = _storageService.RetrieveString(DeviceDescriptorNameKey);
            var descriptorAddress = _storageService.RetrieveString(DeviceDescriptorAddressKey);

            // Either string missing or whitespace yields an empty list; for example, a stored name
            // without an address loads nothing.
            if (!string.IsNullOrWhiteSpace(descriptorName) && !string.IsNullOrWhiteSpace(descriptorAddress))
            {
                devices.Add(new DeviceDescriptor(descriptorName, descriptorAddress));
            }

            return devices;
        }

        private IAccessoryDeviceDescriptor EnsureIsAccessoryDeviceDescriptor(IDeviceDescriptor deviceDescriptor)
        {
            var concreteDevice = deviceDescriptor as IAccessoryDeviceDescriptor;

            if (concreteDevice == null)
            {
                // The message names the runtime type of the rejected descriptor.
                string message =
                        string.Format(CultureInfo.InvariantCulture,
                            "Unexpected attempt to store an non accessory device descriptor: '{0}'",
                            deviceDescriptor.GetType().Name);
                throw new ArgumentException(message, "deviceDescriptor");
            }

            return concreteDevice;
        }
    }
}
