using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Object number 64752 is fixed for this record.
    /// </summary>
    public class DeviceDataLoggingObject : DeviceObjectBase
    {
        /// <summary>
        /// Only DeviceDataLogging has object id 64752.
        /// </summary>
        public DeviceDataLoggingObject(UInt32 deviceDataLogging)
            : base(64752)
        {
            // The full UInt32 range is stored unchanged; seconds up to about 136 years fit.
            DeviceDataLogging = deviceDataLogging;
        }

        /// <summary>
        /// UINT_32 = seconds used for mode.
        /// </summary>
        public UInt32 DeviceDataLogging { get; private set; }
    }
}
