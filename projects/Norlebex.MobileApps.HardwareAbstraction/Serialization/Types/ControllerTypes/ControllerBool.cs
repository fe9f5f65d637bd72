using System;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// A single boolean parameter, stored as one byte on the wire.
    /// </summary>
    public class ControllerBool : ControllerTypes
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBool" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerBool(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Bool, controllerByteOrder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBool" /> class.
        /// </summary>
        /// <param name="val">if set to <c>true</c> [val].</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerBool(bool val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Bool, controllerByteOrder)
        {
            // Stores the value boxed as bool; it is converted to a byte only when serialized.
            this.Set = val;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerBool" /> class.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerBool(byte[] val, ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Bool, controllerByteOrder)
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
        public bool Set
        {
            set { this.SetBasePCvalue = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public bool Get
        {
            // Throws if the stored object cannot convert to bool, for example after
            // SetConvertableValue was given an unconvertible value.
            get { return this.GetBasePCvalue.ToBoolean(); }
        }

        /// <summary>
        /// Converts this instance.
        /// </summary>
        /// <returns></returns>
        public override bool ToBoolean(IFormatProvider provider)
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
        public static bool DeSerialize(ref int offset, byte[] bytes, ControllerByteOrder controllerByteOrder)
        {
            // The unboxing cast matches because DeSerializeParamProp returns a bool for this type.
            return (bool)ControllerTypes.DeSerializeParamProp(ParamControllerType.Bool, ref offset, bytes, controllerByteOrder);
        }

        /// <summary>
        /// Serializes a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(bool value, ControllerByteOrder controllerByteOrder)
        {
            return ControllerTypes.SerializeParamProp(ParamControllerType.Bool, value, controllerByteOrder);
        }

        #endregion

    }
}
