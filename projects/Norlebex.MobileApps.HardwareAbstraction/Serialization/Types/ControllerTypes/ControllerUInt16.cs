/*
 * Holds a ushort in the ControllerTypes base, tagged as UInt16, and reads it back through Get. The
 * static Serialize and DeSerialize pass the value, offset and byte order to the base routines with
 * the UInt16 kind.
 */
namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// An unsigned 16-bit parameter, two bytes on the wire.
    /// </summary>
    public class ControllerUInt16 : ControllerTypes
    {
        public ControllerUInt16(ushort val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.UInt16, controllerByteOrder)
        {
            this.SetBasePCvalue = val;
        }

        public ushort Get
        {
            get { return this.GetBasePCvalue.ToUInt16(); }
        }

        public static ushort DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The cast unboxes, so the base must return a boxed ushort; any other boxed type
            // throws InvalidCastException.
            return (ushort)ControllerTypes.DeSerializeParamProp(ParamControllerType.UInt16, ref offset, bytes, controllerByteOrder);
        }

        public static byte[] Serialize(ushort value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.UInt16, value, controllerByteOrder);
        }
    }
}
