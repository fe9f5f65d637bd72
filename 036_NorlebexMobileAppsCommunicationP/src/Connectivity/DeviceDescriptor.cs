/*
 * Immutable accessory device identity made of a name and an address, both required non-null.
 * Equality and hashing use both values, so two separately built descriptors for the same device
 * compare equal.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;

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
            // Produces text such as "Left (00:11)", formatted without culture rules.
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
            // Only another DeviceDescriptor can be equal, even if another
            // IAccessoryDeviceDescriptor holds the same values.
            return obj is DeviceDescriptor && Equals((DeviceDescriptor) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The name hash is multiplied by 397 and XORed with the address hash; unchecked
                // lets the product wrap instead of throwing on overflow.
                return ((_name != null ? _name.GetHashCode() : 0)*397) ^ (_address != null ? _address.GetHashCode() : 0);
            }
        }

        private bool Equals(DeviceDescriptor other)
        {
            // string.Equals is ordinal and case-sensitive, so "Left" and "left" differ.
            return string.Equals(_name, other._name) && string.Equals(_address, other._address);
        }
    }
}
