using System;
using System.Globalization;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// The PC control class
    /// </summary>
    public abstract class ControllerTypes : IControllerTypes
    {
        #region privates and ctor

        /// <summary>
        /// The ctrl byte order
        /// </summary>
        private readonly ControllerByteOrder _controllerByteOrder;

        /// <summary>
        /// The val
        /// </summary>
        private object _val = 0;

        /// <summary>
        /// The controller type
        /// </summary>
        private readonly ParamControllerType _controllerType = ParamControllerType.Undefined;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerTypes"/> class.
        /// </summary>
        /// <param name="controllerType">Type of the controller.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        protected ControllerTypes(ParamControllerType controllerType, ControllerByteOrder controllerByteOrder)
        {
            // The type and byte order are fixed for the object's lifetime; only the boxed value
            // changes.
            _controllerType = controllerType;
            _controllerByteOrder = controllerByteOrder;
        }

        #endregion

        /// <summary>
        /// Gets the controller stream.
        /// </summary>
        /// <value>
        /// The controller stream.
        /// </value>
        public byte[] GetAsControllerStream
        {
            // Converts the stored value to the wire type each time, so a value out of range for
            // that type is caught here and not when it is set.
            get { return SerializeParamProp(_controllerType, this._val, this._controllerByteOrder); }
        }

        /// <summary>
        /// Sets from controller stream.
        /// </summary>
        /// <param name="byteStream">The byte stream.</param>
        /// <param name="offset">The start offset.</param>
        public void SetFromControllerStream(byte[] byteStream, ref int offset)
        {
            // The offset is advanced past the value that was read, so consecutive calls read
            // consecutive values.
            _val = DeSerializeParamProp(_controllerType, ref offset, byteStream, this._controllerByteOrder);
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public int Length
        {
            // The width depends only on the type, not on the stored value.
            get { return GetSizeOfControllerParamType(_controllerType); }
        }

        /// <summary>
        /// Sets the convertible value.
        /// </summary>
        /// <value>
        /// The set convertable value.
        /// </value>
        public object SetConvertableValue { set { this.SetBasePCvalue = value; } }

        /// <summary>
        /// Sets the base PCvalue.
        /// </summary>
        /// <value>
        /// The set base PCvalue.
        /// </value>
        protected object SetBasePCvalue { set { _val = value; } }

        /// <summary>
        /// Gets the base PCvalue.
        /// </summary>
        /// <value>
        /// The get base PCvalue.
        /// </value>
        protected object GetBasePCvalue { get { return this._val; } }

        /// <summary>
        /// Gets the type of the controller.
        /// </summary>
        /// <value>
        /// The type of the controller.
        /// </value>
        public ParamControllerType ControllerType
        {
            get { return _controllerType; }
        }

        #region statics

        /// <summary>
        /// Serializes the parameter value.
        /// </summary>
        /// <param name="paramType">Type of the param.</param>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        protected static byte[] SerializeParamProp(ParamControllerType paramType, object value, ControllerByteOrder controllerByteOrder)
        {
            // The buffer is sized from the type before writing, so each branch writes exactly that
            // many bytes starting at index 0.
            var results = new byte[GetSizeOfControllerParamType(paramType)];
            switch (paramType)
            {
                case ParamControllerType.Bool:
                    // A bool is written as a single byte, 1 for true and 0 for false, so byte
                    // order does not matter.
                    results[0] = (byte)((value.ToBoolean()) ? 1 : 0);
                    break;
                case ParamControllerType.Enum:
                case ParamControllerType.Byte:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        BigEndianTransformation.SetByte(value.ToByte(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetByte(value.ToByte(), 0, results);
                    }
                    break;
                case ParamControllerType.SByte:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        // The signed byte is cast to its bit pattern; for example -1 is written as
                        // 0xFF.
                        BigEndianTransformation.SetByte((byte)value.ToSByte(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetByte((byte)value.ToSByte(), 0, results);
                    }
                    break;
                case ParamControllerType.Int16:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        BigEndianTransformation.SetSignedShort(value.ToInt16(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetSignedShort(value.ToInt16(), 0, results);
                    }
                    break;
                case ParamControllerType.UInt16:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        BigEndianTransformation.SetUnsignedShort(value.ToUInt16(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetUnsignedShort(value.ToUInt16(), 0, results);
                    }
                    break;
                case ParamControllerType.Int24:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        // Only 3 bytes are written, so the value must fit the 24-bit signed range
                        // -8388608 to 8388607.
                        BigEndianTransformation.SetSignedInt24(value.ToInt32(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetSignedInt24(value.ToInt32(), 0, results);
                    }
                    break;
                case ParamControllerType.UInt24:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        // Only 3 bytes are written, so the value must fit 0 to 16777215.
                        BigEndianTransformation.SetUnsignedInt24(value.ToUInt32(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetUnsignedInt24(value.ToUInt32(), 0, results);
                    }
                    break;
                case ParamControllerType.Int32:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        BigEndianTransformation.SetSignedInt(value.ToInt32(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetSignedInt(value.ToInt32(), 0, results);
                    }
                    break;
                case ParamControllerType.UInt32:
                    if (controllerByteOrder == ControllerByteOrder.BigEndian)
                    {
                        BigEndianTransformation.SetUnsignedInt(value.ToUInt32(), 0, results);
                    }
                    else
                    {
                        LittleEndianTransformation.SetUnsignedInt(value.ToUInt32(), 0, results);
                    }
                    break;
                case ParamControllerType.Undefined:
                case ParamControllerType.String:
                case ParamControllerType.Array:
                case ParamControllerType.Double:
                case ParamControllerType.Quantisized:
                    // These types are known but have no fixed-width encoding here.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "SerializeParamProp: not implemented paramType: '{0}'", paramType));
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "SerializeParamProp: Unsupported paramType detected: '{0}'", paramType));
            }

            return results;

        }

        /// <summary>
        /// Deserializes the parameter prop.
        /// </summary>
        /// <param name="paramType">Type of the param.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="bytes">The bytes.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        protected static object DeSerializeParamProp(ParamControllerType paramType, ref int offset,
            byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            object res;
            byte tempByte;
            switch (paramType)
            {
                case ParamControllerType.Bool:
                    // Any non-zero byte reads as true, so a value written as 0x02 comes back as
                    // true and is written back as 0x01.
                    tempByte = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetByte(offset, bytes)
                        : LittleEndianTransformation.GetByte(offset, bytes);
                    res = tempByte != 0x00;
                    break;
                case ParamControllerType.Enum:
                case ParamControllerType.Byte:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetByte(offset, bytes)
                        : LittleEndianTransformation.GetByte(offset, bytes);
                    break;
                case ParamControllerType.SByte:
                    tempByte = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetByte(offset, bytes)
                        : LittleEndianTransformation.GetByte(offset, bytes);
                    // Reinterprets the bit pattern; for example 0xFF becomes -1.
                    res = (sbyte)tempByte;
                    break;
                case ParamControllerType.Int16:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetSignedShort(offset, bytes)
                        : LittleEndianTransformation.GetSignedShort(offset, bytes);
                    break;
                case ParamControllerType.UInt16:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetUnsignedShort(offset, bytes)
                        : LittleEndianTransformation.GetUnsignedShort(offset, bytes);
                    break;
                case ParamControllerType.Int24:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetSignedInt24(offset, bytes)
                        : LittleEndianTransformation.GetSignedInt24(offset, bytes);
                    break;
                case ParamControllerType.UInt24:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetUnsignedInt24(offset, bytes)
                        : LittleEndianTransformation.GetUnsignedInt24(offset, bytes);
                    break;
                case ParamControllerType.Int32:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetSignedInt(offset, bytes)
                        : LittleEndianTransformation.GetSignedInt(offset, bytes);
                    break;
                case ParamControllerType.UInt32:
                    res = controllerByteOrder == ControllerByteOrder.BigEndian
                        ? BigEndianTransformation.GetUnsignedInt(offset, bytes)
                        : LittleEndianTransformation.GetUnsignedInt(offset, bytes);
                    break;
                case ParamControllerType.Undefined:
                case ParamControllerType.String:
                case ParamControllerType.Array:
                case ParamControllerType.Double:
                case ParamControllerType.Quantisized:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "DeserializeParamProp: not implemented paramType: '{0}'", paramType));
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "DeserializeParamProp: Unsupported paramType detected: '{0}'", paramType));
            }

            // The offset moves forward only after a successful read; on an exception it keeps its
            // old value.
            int size = GetSizeOfControllerParamType(paramType);

            // For example, reading a UInt24 at offset 5 leaves offset at 8.
            offset = offset + size;

            return res;
        }

        /// <summary>
        /// Gets the size of controller parameter type.
        /// </summary>
        /// <param name="paramControllerType">The parameter controller type.</param>
        /// <returns></returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public static int GetSizeOfControllerParamType(ParamControllerType paramControllerType)
        {
            // This is the single source of element widths; the array classes and the length checks
            // all depend on it.
            int results = 0;
            switch (paramControllerType)
            {
                case ParamControllerType.Enum:
                case ParamControllerType.Bool:
                case ParamControllerType.Byte:
                case ParamControllerType.SByte:
                    results = 1;
                    break;
                case ParamControllerType.Int16:
                case ParamControllerType.UInt16:
                    results = 2;
                    break;
                case ParamControllerType.Int24:
                case ParamControllerType.UInt24:
                    results = 3;
                    break;
                case ParamControllerType.Int32:
                case ParamControllerType.UInt32:
                    results = 4;
                    break;
                case ParamControllerType.Undefined:
                case ParamControllerType.String:
                case ParamControllerType.Array:
                case ParamControllerType.Double:
                case ParamControllerType.Quantisized:
                    // These types have no fixed size, so they cannot be used in arrays or
                    // single-value streams.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "GetSizeOfControllerParamType: not implemented paramType: '{0}'", paramControllerType));
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "GetSizeOfControllerParamType: Unsupported paramType detected: '{0}'", paramControllerType));
            }
            return results;
        }

        #endregion

        #region Convert methods

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual bool ToBoolean(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual byte ToByte(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual char ToChar(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual DateTime ToDateTime(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual decimal ToDecimal(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual double ToDouble(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual short ToInt16(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual int ToInt32(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual long ToInt64(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual sbyte ToSByte(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual float ToSingle(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual string ToString(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="conversionType">The target type.</param>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual object ToType(Type conversionType, IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual ushort ToUInt16(IFormatProvider provider) { throw new NotSupportedException(); }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual uint ToUInt32(IFormatProvider provider)
        {
            // This is the only conversion with a base implementation; each subclass overrides just
            // its own target type, and the rest throw.
            return GetBasePCvalue.ToUInt32();
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <param name="provider">The format provider.</param>
        /// <returns></returns>
        public virtual ulong ToUInt64(IFormatProvider provider) { throw new NotSupportedException(); }

        #endregion

    }
}
