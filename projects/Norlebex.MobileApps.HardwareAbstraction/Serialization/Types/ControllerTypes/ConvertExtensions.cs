/*
 * Each method is System.Convert with the invariant culture, so strings parse the same way whatever
 * the phone's locale. A null value converts to zero or false, an out-of-range number throws
 * OverflowException (boxed 300 to ToByte), and an unparsable string throws FormatException.
 */
using System;
using System.Globalization;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// Converts the boxed controller values to the wire types.
    /// </summary>
    internal static class ConvertExtensions
    {
        /// <summary>
        /// Strings must read True or False in any letter case, so "1" throws FormatException, while
        /// any nonzero number gives true.
        /// </summary>
        internal static bool ToBoolean(this object value) { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); }

        internal static byte ToByte(this object value) { return Convert.ToByte(value, CultureInfo.InvariantCulture); }

        internal static sbyte ToSByte(this object value) { return Convert.ToSByte(value, CultureInfo.InvariantCulture); }

        internal static short ToInt16(this object value) { return Convert.ToInt16(value, CultureInfo.InvariantCulture); }

        internal static ushort ToUInt16(this object value) { return Convert.ToUInt16(value, CultureInfo.InvariantCulture); }

        internal static int ToInt32(this object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

        internal static uint ToUInt32(this object value) { return Convert.ToUInt32(value, CultureInfo.InvariantCulture); }
    }
}
