using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A single unsigned byte parameter; byte order has no effect on one byte but is passed on for
    /// consistency.
    /// </summary>
    public class ControllerByte : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerByte" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerByte(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Byte, controllerByteOrder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerByte" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerByte(byte val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Byte, controllerByteOrder)
        {
            // Stores the value boxed as byte.
            this.Set = val;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerByte" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerByte(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Byte, controllerByteOrder)
        {
            // Reads from the start of val; any bytes after the first one are ignored.
            var i = 0;
            this.SetFromControllerStream(val, ref i);
        }

        #endregion

        /// <summary>
        /// Sets this instance.
        /// </summary>
        /// <value>
        /// The set.
        /// </value>
        public byte Set
        {
            set { this.SetBasePCvalue = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public byte Get
        {
            // Converts the boxed value, so a value stored through SetConvertableValue must fit 0
            // to 255 or this throws.
            get { return this.GetBasePCvalue.ToByte(); }
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <returns></returns>
        public override byte ToByte(IFormatProvider provider)
        {
            return this.Get;
        }

        #region statics

        /// <summary>
        /// Deserializes a value.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="bytes">The bytes.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The unboxing cast matches because DeSerializeParamProp returns a byte for this type.
            return (byte)ControllerTypes.DeSerializeParamProp(ParamControllerType.Byte, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(byte value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.Byte, value, controllerByteOrder);
        }

        #endregion

    }
}
