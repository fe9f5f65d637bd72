/*
 * Identifies a demo device by its name alone. Two instances with the same name are equal and hash
 * alike, whether they were built from a plain name or from a device description's DeviceName.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Communication;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity
{
    public sealed class DeviceDescriptor : IDeviceDescriptor
    {
        private readonly string _name;

        public DeviceDescriptor(string name)
        {
            _name = Guard.ArgumentNotNull(name, "name");
        }

        public DeviceDescriptor(IDeviceDescription deviceDescription)
        {
            // Only the description is guarded here. A null DeviceName is stored as it is, and
            // GetHashCode handles that case by returning 0.
            _name = Guard.ArgumentNotNull(deviceDescription, "deviceDescription").DeviceName;
        }

        public string Name
        { 
            get { return _name; }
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
            return obj is DeviceDescriptor && Equals((DeviceDescriptor)obj);
        }

        public override int GetHashCode()
        {
            return _name != null ? _name.GetHashCode() : 0;
        }

        /// <summary>
        /// Compares ordinally, so names that differ only in case are unequal. This is reached only
        /// after the type check in Equals(object), so other is non-null.
        /// </summary>
        private bool Equals(DeviceDescriptor other)
        {
            return string.Equals(_name, other._name);
        }
    }
}
