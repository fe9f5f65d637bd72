using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A signed 32-bit parameter, four bytes on the wire in the chosen order.
    /// </summary>
    public class ControllerInt32 : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt32" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt32(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int32, controllerByteOrder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt32" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt32(int val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int32, controllerByteOrder)
        {
            // Stores the value boxed as int.
            this.Set = val;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt32" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt32(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int32, controllerByteOrder)
        {
            // Reads the first four bytes of val; val must hold at least four bytes.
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
        public int Set
        {
            set { this.SetBasePCvalue = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public int Get
        {
            // Converts the boxed value, so a value stored through SetConvertableValue must fit the
            // int range or this throws.
            get { return this.GetBasePCvalue.ToInt32(); }
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <returns></returns>
        public override int ToInt32(IFormatProvider provider)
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
        public static int DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The unboxing cast requires DeSerializeParamProp to return a boxed int for Int32.
            return (int)ControllerTypes.DeSerializeParamProp(ParamControllerType.Int32, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(int value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.Int32, value, controllerByteOrder);
        }

        #endregion

    }
}
