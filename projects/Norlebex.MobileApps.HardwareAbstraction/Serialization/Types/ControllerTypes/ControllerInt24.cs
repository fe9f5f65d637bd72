using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A signed 24-bit parameter held in an int; only the range -8388608 to 8388607 survives the
    /// 3-byte wire form.
    /// </summary>
    public class ControllerInt24 : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt24" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt24(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int24, controllerByteOrder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt24" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt24(int val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int24, controllerByteOrder)
        {
            // The range is not checked here; it matters only when the value is serialized into 3
            // bytes.
            this.Set = val;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerInt24" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerInt24(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Int24, controllerByteOrder)
        {
            // Reads the first three bytes of val; val must hold at least three bytes.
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
            // Returns the stored int even when it is outside the 24-bit range.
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
            // The unboxing cast requires the 24-bit reader to return a boxed int.
            return (int)ControllerTypes.DeSerializeParamProp(ParamControllerType.Int24, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(int value, ControllerByteOrder controllerByteOrder)
        {
            // The int is encoded into 3 bytes, so a value outside the 24-bit range cannot come
            // back unchanged.
            return ControllerTypes.SerializeParamProp(ParamControllerType.Int24, value, controllerByteOrder);
        }

        #endregion

    }
}
