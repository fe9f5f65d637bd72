/*
 * Enums choosing the byte order and the wire kind of a controller parameter, plus two interfaces
 * with no members.
 */
namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    public enum ControllerByteOrder
    {
        Little,
        BigEndian
    }

    public enum ParamControllerType
    {
        Undefined,
        Bool,
        Enum,
        Byte,
        SByte,
        Int16,
        UInt16,
        Int24,
        UInt24,
        Int32,
        UInt32,
        String,
        Array,
        Double,
        Quantisized
    }

    public interface IControllerTypes
    {
    }

    public interface IControllerTypeArrays
    {
    }
}
