using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Object number 64720 is fixed for this record.
    /// </summary>
    public class AcclimatizationDataLoggingObject : DeviceObjectBase
    {
        /// <summary>
        /// Only AcclimatizationDataLogging has object id 64720.
        /// </summary>
        public AcclimatizationDataLoggingObject(UInt16 acclimatizationDataLogging)
            : base(64720)
        {
            // Stored unchecked, so values outside the documented percentage ranges are kept as
            // given.
            AcclimatizationDataLogging = acclimatizationDataLogging;
        }

        /// <summary>
        /// UINT_16 = habituation state in %.
        /// [Instrumenter]. In PIL it is U16. Values could be [0,10..100] [Instrumenter, ALHE] and [10..100] [PIL].
        /// </summary>
        public UInt16 AcclimatizationDataLogging { get; private set; }
    }
}
