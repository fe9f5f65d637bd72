/*
 * Keeps an ordered list of fixed-size controller values that all share one element type, chosen at
 * construction, and turns the whole list into one contiguous controller byte stream and back.
 * Subclasses fill the list through SetValueList and ValueList. GetAsControllerStream joins each
 * element's serialized bytes in list order. SetByteArray decodes a stream into the elements
 * already in the list, so the list must hold the right number of items before decoding. Element
 * sizes come from ControllerTypes.GetSizeOfControllerParamType.
 */
using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.ControllerTypes
{
    public class ControllerArrayUnSizedBase : IControllerTypeArrays
    {
        #region Fields

        /// <summary>
        /// Backing list for all items; SetValueList swaps in a whole new list rather than clearing
        /// this one.
        /// </summary>
        private List<ControllerTypes> _ctrlTypes;

        /// <summary>
        /// Set once by the constructor; it decides both the element size and the length check in
        /// SetByteArray.
        /// </summary>
        private readonly ParamControllerType _parameterType = ParamControllerType.Undefined;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerArrayUnSizedBase"/> class.
        /// </summary>
        /// <param name="controllerType">Type of the controller.</param>
        /// <param name="controllerByteOrder">The controller byte order.</param>
        public ControllerArrayUnSizedBase(ParamControllerType controllerType, ControllerByteOrder controllerByteOrder)
        {
            // Only these ten fixed-size scalar types are accepted. Any other value, Undefined
            // included, throws NotSupportedException before the list is created.
            switch (controllerType)
            {
                case ParamControllerType.Bool:
                case ParamControllerType.Byte:
                case ParamControllerType.Enum:
                case ParamControllerType.SByte:
                case ParamControllerType.Int16:
                case ParamControllerType.UInt16:
                case ParamControllerType.Int24:
                case ParamControllerType.UInt24:
                case ParamControllerType.Int32:
                case ParamControllerType.UInt32:
                    this._parameterType = controllerType;
                    this._ctrlTypes = new List<ControllerTypes>();
                    CtrlByteOrder = controllerByteOrder;
                    break;
                default:
                    throw new NotSupportedException("The type specified is not supported yet");
            }
        }

        /// <summary>
        /// Sets the value list.
        /// </summary>
        /// <param name="ctrlTypes">The ctrl types.</param>
        protected void SetValueList(List<ControllerTypes> ctrlTypes)
        {
            // Stores the caller's list reference itself, so later changes made through either
            // reference affect the same items.
            _ctrlTypes = ctrlTypes;
        }

        /// <summary>
        /// Gets the value list.
        /// </summary>
        /// <value>
        /// The value list.
        /// </value>
        protected List<ControllerTypes> ValueList
        {
            get { return _ctrlTypes; }
        }

        /// <summary>
        /// Gets the ctrl byte order.
        /// </summary>
        /// <value>
        /// The ctrl byte order.
        /// </value>
        public ControllerByteOrder CtrlByteOrder { get; private set; }

        /// <summary>
        /// Gets the controller stream.
        /// </summary>
        /// <value>
        /// The controller stream.
        /// </value>
        public byte[] GetAsControllerStream
        {
            // Rebuilt from the current items on every read, so each access returns a new array.
            get { return BuildByteStream(); }
        }

        /// <summary>
        /// Sets the byte array.
        /// </summary>
        /// <param name="values">The values.</param>
        public void SetByteArray(byte[] values)
        {
            int offset;
            // Each branch accepts the stream only if its length equals item count times element
            // size. For example, three UInt16 items need exactly 6 bytes, and the offset moves
            // through 0, 2 and 4 as each element reads its own 2 bytes. A wrong length throws
            // before any item is touched.
            switch (_parameterType)
            {
                case ParamControllerType.Bool:
                case ParamControllerType.Byte:
                case ParamControllerType.Enum:
                case ParamControllerType.SByte:
                    // One-byte types need exactly one stream byte per item.
                    if (ValueList.Count == values.Length)
                    {
                        // The offset starts at 0 and is advanced by each SetFromControllerStream
                        // call, so the elements consume consecutive slices in list order.
                        offset = 0;
                        for (var i = 0; i < ValueList.Count; i++)
                        {
                            ValueList[i].SetFromControllerStream(values, ref offset);
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("values", "values array length mismatch");
                    }
                    break;
                case ParamControllerType.UInt16:
                case ParamControllerType.Int16:
                    if (ValueList.Count*ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.UInt16) ==
                        values.Length)
                    {
                        offset = 0;
                        for (var i = 0; i < ValueList.Count; i++)
                        {
                            ValueList[i].SetFromControllerStream(values, ref offset);
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("values", "values array length mismatch");
                    }
                    break;
                case ParamControllerType.UInt24:
                case ParamControllerType.Int24:
                    if (ValueList.Count*ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.UInt24) ==
                        values.Length)
                    {
                        offset = 0;
                        for (var i = 0; i < ValueList.Count; i++)
                        {
                            ValueList[i].SetFromControllerStream(values, ref offset);
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("values", "values array length mismatch");
                    }
                    break;
                case ParamControllerType.UInt32:
                case ParamControllerType.Int32:
                    if (ValueList.Count*ControllerTypes.GetSizeOfControllerParamType(ParamControllerType.UInt32) ==
                        values.Length)
                    {
                        offset = 0;
                        for (var i = 0; i < ValueList.Count; i++)
                        {
                            ValueList[i].SetFromControllerStream(values, ref offset);
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("values", "values array length mismatch");
                    }
                    break;
                default:
                    //not supported
                    break;
            }
        }

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfItems()
        {
            return ValueList.Count;
        }

        /// <summary>
        /// Multiplies the item count by the size of the declared element type, not by each
        /// element's own Length.
        /// </summary>
        private int NumberOfBytes()
        {
            return _ctrlTypes.Count*ControllerTypes.GetSizeOfControllerParamType(_parameterType);
        }


        /// <summary>
        /// Output size and write positions both assume every element is as long as the declared
        /// type. For example, four Int32 items give a 16-byte buffer, written at offsets 0, 4, 8
        /// and 12.
        /// </summary>
        private byte[] BuildByteStream()
        {
            var bStream = new byte[NumberOfBytes()];
            var bOffset = 0;

            foreach (var ctrl in _ctrlTypes)
            {
                // Each element serializes itself with its own byte order, and its bytes land right
                // after the previous element's bytes.
                Array.Copy(ctrl.GetAsControllerStream, 0, bStream, bOffset, ctrl.Length);
                bOffset += ctrl.Length;
            }

            return bStream;
        }


        /// <summary>
        /// Gets the array item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">index</exception>
        public ControllerTypes GetArrayItem(int index)
        {
            // Only the upper bound is checked here; a negative index goes on to the List indexer,
            // which throws ArgumentOutOfRangeException itself.
            if (index >= ValueList.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return ValueList[index];
        }

        /// <summary>
        /// Sets the array item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index</exception>
        public void SetArrayItem(int index, ControllerTypes newItem)
        {
            if (index >= ValueList.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // The new item replaces the element object as given, with no type check.
            // BuildByteStream sizes its buffer from the declared type, so the item should match
            // that type's size.
            ValueList[index] = newItem;
        }
    }
}
