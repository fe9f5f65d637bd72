/*
 * Abstract base that fixes each device object's ushort id at construction and gives derived
 * constructors a length check for fixed-size arrays.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    public abstract class DeviceObjectBase : IDeviceObject
    {
        /// <summary>
        /// completely identifies the object and must be uniquely defined for his object
        /// </summary>
        public ushort ObjectId { get; private set; }

        protected DeviceObjectBase(ushort objectId)
        {
            ObjectId = objectId;
        }

        protected void CheckArrayCount(Array array, int specifiedCount)
        {
            if (array.Length != specifiedCount)
            {
                // The message is formatted with the invariant culture; {1} and {2} show the array
                // and this object through their ToString.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Count {0} of {1} in {2} does not match the specified count {3}.", array.Length, array, this, specifiedCount));
            }
        }
    }
}
