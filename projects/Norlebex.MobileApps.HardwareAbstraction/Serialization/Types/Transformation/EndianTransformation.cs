/*
 * Two mirror-image classes that put fixed-width integers into a byte array at an offset and read
 * them back, big endian and little endian. Every member of width 2, 3 or 4 goes through a private
 * Set or Get that loops over size bytes with no range check of its own, so an array that is too
 * short throws IndexOutOfRangeException. Signed values are written as their two's-complement bits
 * and sign-extended on reading.
 */
namespace Norlebex.MobileApps.HardwareAbstraction.Serialization.Types.Transformation
{
    /// <summary>
    /// Reads and writes fixed-width integers at an offset, most significant byte first.
    /// </summary>
    public static class BigEndianTransformation
    {
        public static void SetByte(byte value, int offset, byte[] bytes) { bytes[offset] = value; }

        public static byte GetByte(int offset, byte[] bytes) { return bytes[offset]; }

        public static void SetUnsignedShort(ushort value, int offset, byte[] bytes) { Set(value, 2, offset, bytes); }

        /// <summary>
        /// The uint cast keeps the two's-complement bits and Set writes only the low two bytes, so
        /// -2 becomes FF FE.
        /// </summary>
        public static void SetSignedShort(short value, int offset, byte[] bytes) { Set((uint)value, 2, offset, bytes); }

        public static void SetUnsignedInt24(uint value, int offset, byte[] bytes) { Set(value, 3, offset, bytes); }

        /// <summary>
        /// Only the low 24 bits are written: -1 becomes FF FF FF, and 0x01000000 writes 00 00 00.
        /// </summary>
        public static void SetSignedInt24(int value, int offset, byte[] bytes) { Set((uint)value, 3, offset, bytes); }

        public static void SetUnsignedInt(uint value, int offset, byte[] bytes) { Set(value, 4, offset, bytes); }

        public static void SetSignedInt(int value, int offset, byte[] bytes) { Set((uint)value, 4, offset, bytes); }

        public static ushort GetUnsignedShort(int offset, byte[] bytes) { return (ushort)Get(2, offset, bytes); }

        /// <summary>
        /// The short cast reinterprets the low 16 bits: 0xFFFE reads back as -2.
        /// </summary>
        public static short GetSignedShort(int offset, byte[] bytes) { return (short)Get(2, offset, bytes); }

        public static uint GetUnsignedInt24(int offset, byte[] bytes) { return Get(3, offset, bytes); }

        /// <summary>
        /// Sign extension: bytes FF FF FE give 0x00FFFFFE, the left shift moves bit 23 into the
        /// sign bit, and the arithmetic right shift copies it back down, yielding -2.
        /// </summary>
        public static int GetSignedInt24(int offset, byte[] bytes) { return ((int)Get(3, offset, bytes) << 8) >> 8; }

        public static uint GetUnsignedInt(int offset, byte[] bytes) { return Get(4, offset, bytes); }

        public static int GetSignedInt(int offset, byte[] bytes) { return (int)Get(4, offset, bytes); }

        /// <summary>
        /// Writes the most significant byte first: 0x123456 with size 3 gives 12 34 56.
        /// </summary>
        private static void Set(uint value, int size, int offset, byte[] bytes)
        {
            for (var i = 0; i < size; i++)
            {
                bytes[offset + i] = (byte)(value >> (8 * (size - 1 - i)));
            }
        }

        /// <summary>
        /// Each step shifts the total left by one byte and adds the next byte: 12 34 56 builds
        /// 0x12, 0x1234, then 0x123456.
        /// </summary>
        private static uint Get(int size, int offset, byte[] bytes)
        {
            uint value = 0;
            for (var i = 0; i < size; i++)
            {
                value = (value << 8) | bytes[offset + i];
            }

            return value;
        }
    }

    /// <summary>
    /// Reads and writes fixed-width integers at an offset, least significant byte first.
    /// </summary>
    public static class LittleEndianTransformation
    {
        public static void SetByte(byte value, int offset, byte[] bytes) { bytes[offset] = value; }

        public static byte GetByte(int offset, byte[] bytes) { return bytes[offset]; }

        public static void SetUnsignedShort(ushort value, int offset, byte[] bytes) { Set(value, 2, offset, bytes); }

        public static void SetSignedShort(short value, int offset, byte[] bytes) { Set((uint)value, 2, offset, bytes); }

        public static void SetUnsignedInt24(uint value, int offset, byte[] bytes) { Set(value, 3, offset, bytes); }

        public static void SetSignedInt24(int value, int offset, byte[] bytes) { Set((uint)value, 3, offset, bytes); }

        public static void SetUnsignedInt(uint value, int offset, byte[] bytes) { Set(value, 4, offset, bytes); }

        public static void SetSignedInt(int value, int offset, byte[] bytes) { Set((uint)value, 4, offset, bytes); }

        public static ushort GetUnsignedShort(int offset, byte[] bytes) { return (ushort)Get(2, offset, bytes); }

        public static short GetSignedShort(int offset, byte[] bytes) { return (short)Get(2, offset, bytes); }

        public static uint GetUnsignedInt24(int offset, byte[] bytes) { return Get(3, offset, bytes); }

        /// <summary>
        /// Same sign extension as the big-endian form: bytes FE FF FF read as 0x00FFFFFE and give
        /// -2.
        /// </summary>
        public static int GetSignedInt24(int offset, byte[] bytes) { return ((int)Get(3, offset, bytes) << 8) >> 8; }

        public static uint GetUnsignedInt(int offset, byte[] bytes) { return Get(4, offset, bytes); }

        public static int GetSignedInt(int offset, byte[] bytes) { return (int)Get(4, offset, bytes); }

        private static void Set(uint value, int size, int offset, byte[] bytes)
        {
            for (var i = 0; i < size; i++)
            {
                // Byte i holds bits 8i to 8i+7, so 0x123456 with size 3 gives 56 34 12.
                bytes[offset + i] = (byte)(value >> (8 * i));
            }
        }

        private static uint Get(int size, int offset, byte[] bytes)
        {
            uint value = 0;
            // Reads from the highest address down, so the first byte read ends up most
            // significant: 56 34 12 builds 0x12, 0x1234, then 0x123456.
            for (var i = size - 1; i >= 0; i--)
            {
                value = (value << 8) | bytes[offset + i];
            }

            return value;
        }
    }
}
