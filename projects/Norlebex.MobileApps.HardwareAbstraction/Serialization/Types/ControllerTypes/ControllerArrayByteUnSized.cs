using System;
using System.Collections.Generic;
using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    /// <summary>
    /// Byte list whose stream is one byte per item, so the stream length equals the item count.
    /// </summary>
    public class ControllerArrayByteUnSized : ControllerArrayUnSizedBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerArrayByteUnSized" /> class.
        /// </summary>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerArrayByteUnSized(ControllerByteOrder controllerByteOrder)
            : base(ParamControllerType.Byte, controllerByteOrder)
        {
        }

        #endregion

        /// <summary>
        /// Sets this instance.
        /// </summary>
        /// <value>
        /// The set.
        /// </value>
        public byte[] Set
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
                        ValueList.Add(new ControllerByte(value[i], CtrlByteOrder));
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
        public byte[] Get
        {
            get
            {
                var val = new byte[0];
                // An empty list returns a zero-length array, never null.
                if (LengthInBytes > 0)
                {
                    int numberOfItems = ValueList.Count;
                    val = new byte[numberOfItems];
                    for (var i = 0; i < numberOfItems; i++)
                    {
                        // The cast assumes every item is a ControllerByte; an item of another type
                        // put in through SetArrayItem makes this throw.
                        val[i] = ((ControllerByte) ValueList[i]).Get;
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
        public static byte[] DeSerialize(ref int offset, byte[] bytes, int numberOfItems, ControllerByteOrder controllerByteOrder)
        {
            var results = new List<byte>();
            // An empty input array returns no items even when numberOfItems is above zero; offset
            // is then left unchanged.
            if (bytes.Length > 0)
            {
                // Advances offset one byte per item, so the caller's offset ends just past the
                // last item read.
                for (var i = 0; i < numberOfItems; i++)
                {
                    results.Add(ControllerByte.DeSerialize(ref offset, bytes, controllerByteOrder));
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
        public static byte[] Serialize(byte[] value, ControllerByteOrder controllerByteOrder)
        {
            var results = new byte[0];
            // Reads value.Length first, so a null array throws here rather than returning an empty
            // result.
            if (value.Length > 0)
            {
                int len = value.Length*ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.Byte);
                results = new byte[len];

                var offset = 0;
                foreach (byte subVal in value)
                {
                    var temp = ControllerByte.Serialize(subVal, controllerByteOrder);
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
            get { return ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.Byte); }
        }

        #endregion
    }
}
