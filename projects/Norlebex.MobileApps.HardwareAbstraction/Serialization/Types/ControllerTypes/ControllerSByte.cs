using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A signed byte parameter sent as its one-byte bit pattern; for example -2 is sent as 0xFE.
    /// </summary>
    public class ControllerSByte : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSByte" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerSByte(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.SByte, controllerByteOrder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSByte" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerSByte(sbyte val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.SByte, controllerByteOrder)
        {
            // Stores the value boxed as sbyte.
            this.Set = val;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerSByte" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerSByte(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.SByte, controllerByteOrder)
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
        public sbyte Set
        {
            set { this.SetBasePCvalue = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public sbyte Get
        {
            // Converts the boxed value, so a value stored through SetConvertableValue must fit
            // -128 to 127 or this throws.
            get { return this.GetBasePCvalue.ToSByte(); }
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <returns></returns>
        public override sbyte ToSByte(IFormatProvider provider)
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
        public static sbyte DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The unboxing cast matches because DeSerializeParamProp returns an sbyte for this
            // type.
            return (sbyte)ControllerTypes.DeSerializeParamProp(ParamControllerType.SByte, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(sbyte value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.SByte, value, controllerByteOrder);
        }

        #endregion
    }
}
