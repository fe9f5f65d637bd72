using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A signed 16-bit parameter, two bytes on the wire in the chosen order.
    /// </summary>
    public class ControllerInt16 : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt16" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt16(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int16, controllerByteOrder)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt16" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt16(short val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int16, controllerByteOrder)
        {
            // Stores the value boxed as short.
            this.Set = val;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt16" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt16(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int16, controllerByteOrder)
        {
            // Reads the first two bytes of val; val must hold at least two bytes.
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
        public short Set
        {
            set { this.SetBasePCvalue = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public short Get
        {
            // Converts the boxed value, so a value stored through SetConvertableValue must fit the
            // short range or this throws.
            get { return this.GetBasePCvalue.ToInt16(); }
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <returns></returns>
        public override short ToInt16(IFormatProvider provider)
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
        public static short DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The unboxing cast requires DeSerializeParamProp to return a boxed short for Int16.
            return (short)ControllerTypes.DeSerializeParamProp(ParamControllerType.Int16, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(short value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.Int16, value, controllerByteOrder);
        }

        #endregion
    }
}
