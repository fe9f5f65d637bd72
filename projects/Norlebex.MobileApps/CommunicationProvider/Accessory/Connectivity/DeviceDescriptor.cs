/*
 * Describes an accessory by a name and an address, both required and fixed at construction, with
 * value equality and a readable form "name (address)".
 */
using System;
using System.Globalization;

using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class DeviceDescriptor : IAccessoryDeviceDescriptor
    {
        private readonly string _name;
        private readonly string _address;

        public DeviceDescriptor(string name, string address)
        {
            _name = Guard.ArgumentNotNull(name, "name");
            _address = Guard.ArgumentNotNull(address, "address");
        }

        public string Name
        {
            get { return _name; }
        }

        public string Address
        {
            get { return _address; }
        }

        public override string ToString()
        {
            // Example: name "Left" and address "A1" give "Left (A1)".
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", Name, Address);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Only another DeviceDescriptor can be equal; a different IAccessoryDeviceDescriptor
            // type with the same name and address is not.
            return obj is DeviceDescriptor && Equals((DeviceDescriptor)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the name hash by 397 and XORs in the address hash; unchecked lets
                // overflow wrap, and equal descriptors give equal hashes.
                return ((_name != null ? _name.GetHashCode() : 0) * 397) ^ (_address != null ? _address.GetHashCode() : 0);
            }
        }

        private bool Equals(DeviceDescriptor other)
        {
            // String.Equals compares ordinally, so names that differ only in case are different
            // devices.
            return String.Equals(_name, other._name) && String.Equals(_address, other._address);
        }
    }
}
