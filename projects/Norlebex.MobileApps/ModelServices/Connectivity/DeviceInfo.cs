namespace Norlebex.MobileApps.ModelServices.Connectivity
{
    using System;
    using Norlebex.MobileApps.CommunicationProvider.Connectivity;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.ProductCatalog;

    /// <summary>
    /// The holder of a descriptor for a discovered or paired device and information from the product catalog.
    /// </summary>
    public sealed class DeviceInfo : IDeviceInfoInternal, IEquatable<DeviceInfo>
    {
        /// <summary>
        /// The descriptor alone defines identity. Equality and hash code come from it, never from
        /// the catalog info.
        /// </summary>
        private readonly IDeviceDescriptor _deviceDescriptor;
        /// <summary>
        /// Catalog info taken from the factory. Not null, and it plays no part in equality.
        /// </summary>
        private readonly IStreamerProductInfo _streamerProductInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfo"/> class.
        /// </summary>
        /// <param name="descriptor">The device descriptor.</param>
        /// <param name="streamerProductInfo">The streamer product info.</param>
        public DeviceInfo(IDeviceDescriptor descriptor, IStreamerProductInfo streamerProductInfo)
        {
            _deviceDescriptor = Guard.ArgumentNotNull(descriptor, "descriptor");
            _streamerProductInfo = Guard.ArgumentNotNull(streamerProductInfo, "streamerProductInfo");
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            return _deviceDescriptor.ToString();
        }

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return Descriptor.Name; }
        }

        /// <summary>
        /// Gets the streamer product information.
        /// </summary>
        /// <value>
        /// The streamer product information associated with this device.
        /// </value>
        public IStreamerProductInfo StreamerProductInfo
        {
            get { return _streamerProductInfo; }
        }

        /// <summary>
        /// Gets the descriptor.
        /// </summary>
        /// <value>
        /// The descriptor.
        /// </value>
        public IDeviceDescriptor Descriptor
        {
            get { return _deviceDescriptor; }
        }

        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="DeviceInfo"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other instance to compare with.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="DeviceInfo"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DeviceInfo other)
        {
            // Two instances with the same descriptor but different catalog info are equal. This
            // keeps a device from being listed twice when its catalog lookup differs.
            if (ReferenceEquals(null, other)) { return false; }

            // We are really only interested in the equality of the device descriptor (name+address).
            return Descriptor.Equals(other.Descriptor);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>
        /// true if obj and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) { return false; }
            if (ReferenceEquals(this, obj)) { return true; }
            // Only exact DeviceInfo instances compare equal. Other IDeviceInfoInternal
            // implementations never match, even with the same descriptor.
            return obj is DeviceInfo && Equals((DeviceInfo)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Must stay consistent with Equals: both use only the descriptor, so hashed
            // collections dedupe by descriptor.
            return Descriptor.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left side of the operator.</param>
        /// <param name="right">The right side of the operator.</param>
        /// <returns>Result of the operator.</returns>
        public static bool operator ==(DeviceInfo left, DeviceInfo right)
        {
            // Routes through object.Equals, which handles null on either side: two nulls are
            // equal, one null is not.
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left side of the operator.</param>
        /// <param name="right">The right side of the operator.</param>
        /// <returns>Result of the operator.</returns>
        public static bool operator !=(DeviceInfo left, DeviceInfo right)
        {
            return !Equals(left, right);
        }

        #endregion
    }
}
