using System;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    /// <summary>
    /// Both raw values and the factor are stored exactly as passed, with no range check or
    /// conversion.
    /// </summary>
    public class ReceiverIdDataObject : DeviceObjectBase
    {
        /// <summary>
        /// Only ReceiverIdData has object id 10.
        /// </summary>
        public ReceiverIdDataObject(ushort rawValueVref, ushort rawValueV1, byte measurementBridgeFactor)
            : base(10)
        {
            // The three assignments are independent, so their order does not matter.
            RawValueVref = rawValueVref;
            RawValueV1 = rawValueV1;
            MeasurementBridgeFactor = measurementBridgeFactor;
        }

        /// <summary>
        /// Low.
        /// </summary>
        public UInt16 RawValueVref { get; private set; }

        /// <summary>
        /// High.
        /// </summary>
        public UInt16 RawValueV1 { get; private set; }

        /// <summary>
        /// CMR_FACTOR_T 10e-5.
        /// </summary>
        public byte MeasurementBridgeFactor { get; private set; }
    }
}
