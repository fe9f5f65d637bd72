using System;
using System.Collections.Generic;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// UInt16 list whose stream is two bytes per item in the chosen byte order; for example 3
    /// values give 6 bytes.
    /// </summary>
    public class ControllerArrayUInt16UnSized : ControllerArrayUnSizedBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerArrayUInt16UnSized" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerArrayUInt16UnSized(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.UInt16, controllerByteOrder)
        {
        }

        #endregion

        /// <summary>
        /// Sets this instance.
        /// </summary>
        /// <value>
        /// The set.
        /// </value>
        public ushort[] Set
        {
            set
            {
                // Always starts a fresh list, so assigning null leaves an empty array rather than
                // the old items.
                SetValueList(new List<ControllerTypes>());
                if (value != null)
                {
                    int len = value.Length;
                    for (int i = 0; i < len; i++)
                    {
                        // Each item takes the array's byte order, so all elements serialize the
                        // same way.
                        ValueList.Add(new ControllerUInt16(value[i], CtrlByteOrder));
                    }
                }
            }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <value>
        /// The get.
        /// </value>
        public ushort[] Get
        {
            get
            {
                var val = new ushort[0];
                // An empty list returns a zero-length array, never null.
                if (LengthInBytes > 0)
                {
                    int numberOfItems = ValueList.Count;
                    val = new ushort[numberOfItems];
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // The cast assumes every item is a ControllerUInt16; an item of another
                        // type put in through SetArrayItem makes this throw.
                        val[i] = ((ControllerUInt16) ValueList[i]).Get;
                    }
                }
                return val;
            }
        }

        #region statics

        /// <summary>
        /// Deserializes the given number of items.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="bytes">The bytes.</param>
        /// <param name="numberOfItems">The number of items.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static ushort[] DeSerialize(ref int offset, byte[] bytes, int numberOfItems, ControllerByteOrder controllerByteOrder)
        {
            var results = new List<ushort>();
            // An empty input array returns no items even when numberOfItems is above zero; offset
            // is then left unchanged.
            if (bytes.Length > 0)
            {
                // Advances offset two bytes per item; for example 3 items starting at offset 4
                // leave offset at 10.
                for (var i = 0; i < numberOfItems; i++)
                {
                    results.Add(ControllerUInt16.DeSerialize(ref offset, bytes, controllerByteOrder));
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// Serializes the given values.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        /// <returns></returns>
        public static byte[] Serialize(ushort[] value, ControllerByteOrder controllerByteOrder)
        {
            var results = new byte[0];
            // Reads value.Length first, so a null array throws here rather than returning an empty
            // result.
            if (value.Length > 0)
            {
                // Two bytes per value; for example 5 values give a 10-byte stream.
                int len = value.Length*ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.UInt16);
                results = new byte[len];

                var offset = 0;
                foreach (ushort subVal in value)
                {
                    var temp = ControllerUInt16.Serialize(subVal, controllerByteOrder);
                    Array.Copy(temp, 0, results, offset, temp.Length);
                    offset = offset + temp.Length;
                }
            }
            return results;
        }

        /// <summary>
        /// Gets the length in bytes.
        /// </summary>
        /// <value>
        /// The length in bytes.
        /// </value>
        int LengthInBytes
        {
            get { return ValueList.Count*LengthOfHiType; }
        }

        /// <summary>
        /// Gets the length of hi type.
        /// </summary>
        /// <value>
        /// The length of hi type.
        /// </value>
        static int LengthOfHiType
        {
            get { return ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.UInt16); }
        }

        #endregion
    }
}
