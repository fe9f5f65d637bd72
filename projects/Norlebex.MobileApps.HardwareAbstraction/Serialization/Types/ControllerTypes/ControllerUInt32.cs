/*
 * Holds a uint in the ControllerTypes base, tagged as UInt32; the static Serialize and DeSerialize
 * hand the value, offset and byte order to the base routines with the UInt32 kind.
 */
namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// An unsigned 32-bit parameter, four bytes on the wire.
    /// </summary>
    public class ControllerUInt32 : ControllerTypes
    {
        public ControllerUInt32(uint val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.UInt32, controllerByteOrder)
        {
            this.SetBasePCvalue = val;
        }

        public static uint DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // Unboxing cast: only a boxed uint from the base succeeds, and any other type throws
            // InvalidCastException.
            return (uint)ControllerTypes.DeSerializeParamProp(ParamControllerType.UInt32, ref offset, bytes, controllerByteOrder);
        }

        public static byte[] Serialize(uint value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.UInt32, value, controllerByteOrder);
        }
    }
}
