using System;

using Norlebex.Wap.Papi.LinkLayer;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// Serialization support for the basic PAPI types.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Refer to the manual chapter "5 - PAPI Types" for details.
    /// </para>
    /// <para>
    /// <table border="1" style="text-align: left">
    ///     <tr>
    ///         <th>Basic type</th>
    ///         <th>Serialized size</th>
    ///         <th>benedict.h</th>
    ///     </tr>
    ///     <tr>
    ///         <td>enumerated u8</td>
    ///         <td>1 byte</td>
    ///         <td>u8</td>
    ///     </tr>
    ///     <tr>
    ///         <td>enumerated u16</td>
    ///         <td>2 bytes</td>
    ///         <td>u16</td>
    ///     </tr>
    ///     <tr>
    ///         <td>enumerated u32</td>
    ///         <td>4 bytes</td>
    ///         <td>u32</td>
    ///     </tr>
    ///     <tr>
    ///         <td>bool</td>
    ///         <td>1 byte</td>
    ///         <td>blBool</td>
    ///     </tr>
    ///     <tr>
    ///         <td>Fixed size array of arbitrary [1] type</td>
    ///         <td>Count of bytes: number of elements * size of single element.</td>
    ///         <td></td>
    ///     </tr>
    ///     <tr>
    ///         <td>Dynamic size array of arbitrary [1] type</td>
    ///         <td>Count of bytes: size of receiving element + (number of elements * size of single element)</td>
    ///         <td></td>
    ///     </tr>
    /// </table>
    /// </para>
    /// <para>
    /// [1] Only basic types are allowed as element types.
    /// </para>
    /// </remarks>
    public static class BaseTypesSerialization
    {
        /// <summary>
        /// Reads a bool value from the stream.
        /// </summary>
        /// <param name="stream">Stream to read the value from.</param>
        /// <returns>Bool value read from the stream.</returns>
        public static bool ReadBool(this IStreamReader stream)
        {
            // Any nonzero byte reads as true, so 0x02 also yields true; writing always emits 1 or
            // 0.
            return stream.NextByte() != 0;
        }


        /// <summary>
        /// Writes a bool value to the stream.
        /// </summary>
        /// <param name="stream">Stream to write the value to.</param>
        /// <param name="value">Value to write.</param>
        public static void WriteBool(this IStreamWriter stream, bool value)
        {
            stream.WriteByte(value ? (byte)1 : (byte)0);
        }



        /// <summary>
        /// Reads an enumeration value of size 1 byte (endianess: N/A).
        /// </summary>
        /// <param name="stream">Stream to read the value from.</param>
        /// <returns>Enumeration value read from the stream.</returns>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static T ReadEnum8<T>(this IStreamReader stream)
        {
            // The byte is boxed before the cast, so T must be an enum whose underlying type is
            // byte; any other underlying type throws InvalidCastException when unboxed.
            return (T)(object)stream.NextByte();
        }


        /// <summary>
        /// Writes an enumeration value of size 1 byte (endianess: N/A).
        /// </summary>
        /// <param name="stream">Stream to write the value to.</param>
        /// <param name="value">Value to write.</param>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static void WriteEnum8<T>(this IStreamWriter stream, T value)
        {
            // Unboxing to byte requires the enum's underlying type to be exactly byte, or an
            // InvalidCastException is thrown.
            stream.WriteByte((byte)(object)value);
        }



        /// <summary>
        /// Reads an enumeration value of size 2 bytes (endianess: little endian).
        /// </summary>
        /// <param name="stream">Stream to read the value from.</param>
        /// <returns>Enumeration value read from the stream.</returns>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static T ReadEnum16<T>(this IStreamReader stream)
        {
            // The underlying type must be ushort for the unbox to succeed; the byte order is
            // decided by Network.ReadUInt16.
            return (T)(object)Network.ReadUInt16(stream);
        }


        /// <summary>
        /// Writes an enumeration value of size 2 bytes (endianess: little endian).
        /// </summary>
        /// <param name="stream">Stream to write the value to.</param>
        /// <param name="value">Value to write.</param>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static void WriteEnum16<T>(this IStreamWriter stream, T value)
        {
            Network.WriteUInt16(stream, (ushort)(object)value);
        }


        /// <summary>
        /// Reads an enumeration value of size 4 bytes (endianess: little endian).
        /// </summary>
        /// <param name="stream">Stream to read the value from.</param>
        /// <returns>Enumeration value read from the stream.</returns>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static T ReadEnum32<T>(this IStreamReader stream)
        {
            return (T)(object)Network.ReadUInt32(stream);
        }


        /// <summary>
        /// Writes an enumeration value of size 4 bytes (endianess: little endian).
        /// </summary>
        /// <param name="stream">Stream to write the value to.</param>
        /// <param name="value">Value to write.</param>
        /// <typeparam name="T">Enumeration type.</typeparam>
        public static void WriteEnum32<T>(this IStreamWriter stream, T value)
        {
            // The underlying type must be uint for the unbox to succeed.
            Network.WriteUInt32(stream, (uint)(object)value);
        }



        /// <summary>
        /// Creates a fixed size array reader of arbitrary size and arbitrary item type.
        /// </summary>
        /// <returns>Reader function.</returns>
        /// <param name="length">Number of elements the array must contain.</param>
        /// <param name="itemReader">Deserialization function for single array items.</param>
        /// <typeparam name="ItemT">Type of single array items.</typeparam>
        public static Func<IStreamReader, ItemT[]> CreateFixedArrayReader<ItemT>(uint length, Func<IStreamReader, ItemT> itemReader)
        {
            Guard.ArgumentNotNull(itemReader, "itemReader");

            return stream =>
            {
                Guard.ArgumentNotNull(stream, "stream");

                // Exactly length items are read; a stream that runs short throws from the item
                // reader and no partial array is returned.
                var a = new ItemT[length];
                for (var i = 0; i < length; ++i)
                {
                    a[i] = itemReader(stream);
                }

                return a;
            };
        }


        /// <summary>
        /// Creates a fixed size array writer of arbitrary size and arbitrary item type.
        /// </summary>
        /// <returns>Writer function.</returns>
        /// <param name="length">Number of elements the array must contain.</param>
        /// <param name="itemWriter">Serialization function for single array items.</param>
        /// <typeparam name="ItemT">Type of single array items.</typeparam>
        public static Action<IStreamWriter, ItemT[]> CreateFixedArrayWriter<ItemT>(uint length, Action<IStreamWriter, ItemT> itemWriter)
        {
            Guard.ArgumentNotNull(itemWriter, "itemWriter");

            return (stream, value) =>
            {
                Guard.ArgumentNotNull(stream, "stream");
                Guard.ArgumentNotNull(value, "value");

                // The length is checked before anything is written, so a wrong-sized array leaves
                // the stream untouched.
                if (value.Length != length)
                {
                    throw new ArgumentException(Format.Invariant("incorrect array size received (expected: {0}, received: {1})", length, value.Length));
                }

                foreach (var e in value)
                {
                    itemWriter(stream, e);
                }
            };
        }


        /// <summary>
        /// Creates a dynamic size array reader (i.e. the size is known at runtime) of arbitrary size and arbitrary item type.
        /// </summary>
        /// <returns>Reader function.</returns>
        /// <param name="sizeReader">Deserialization function for array size receiving element.</param>
        /// <param name="itemReader">Deserialization function for single array items.</param>
        /// <typeparam name="SizeT">Type of array size receiving element.</typeparam>
        /// <typeparam name="ItemT">Type of single array items.</typeparam>
        public static Func<IStreamReader, ItemT[]> CreateDynamicArrayReader<SizeT, ItemT>(Func<IStreamReader, SizeT> sizeReader, Func<IStreamReader, ItemT> itemReader)
        {
            Guard.ArgumentNotNull(sizeReader, "sizeReader");
            Guard.ArgumentNotNull(itemReader, "itemReader");

            return stream =>
            {
                Guard.ArgumentNotNull(stream, "stream");

                // Convert.ToUInt32 accepts any numeric size type, but a negative size throws
                // OverflowException.
                var count = Convert.ToUInt32(sizeReader(stream));

                // Items are collected as they are read, so the memory used is bounded by the stream content.
                var a = new System.Collections.Generic.List<ItemT>();
                for (var i = 0; i < count; ++i)
                {
                    a.Add(itemReader(stream));
                }

                return a.ToArray();
            };
        }


        /// <summary>
        /// Creates a dynamic size array writer (i.e. the size is known at runtime) of arbitrary size and arbitrary item type.
        /// </summary>
        /// <returns>Writer function.</returns>
        /// <param name="sizeWriter">Serialization function for array size receiving element.</param>
        /// <param name="itemWriter">Serialization function for single array items.</param>
        /// <typeparam name="SizeT">Type of array size receiving element.</typeparam>
        /// <typeparam name="ItemT">Type of single array items.</typeparam>
        public static Action<IStreamWriter, ItemT[]> CreateDynamicArrayWriter<SizeT, ItemT>(Action<IStreamWriter, SizeT> sizeWriter, Action<IStreamWriter, ItemT> itemWriter)
        {
            Guard.ArgumentNotNull(sizeWriter, "sizeWriter");
            Guard.ArgumentNotNull(itemWriter, "itemWriter");

            return (stream, value) =>
            {
                Guard.ArgumentNotNull(stream, "stream");
                Guard.ArgumentNotNull(value, "value");

                // The length is converted to the size type; if it does not fit, for example 300
                // items with a byte size, ChangeType throws OverflowException before anything is
                // written.
                sizeWriter(stream, (SizeT)Convert.ChangeType(value.Length, typeof(SizeT), System.Globalization.CultureInfo.InvariantCulture));

                foreach (var e in value)
                {
                    itemWriter(stream, e);
                }
            };
        }
    }
}
