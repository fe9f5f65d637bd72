/*
 * Extension methods that move integers through IStreamReader and IStreamWriter one byte at a time.
 * Methods without a suffix use little-endian order, low byte first. The BE pair uses high byte
 * first, which MessageWriter uses for frame checksums.
 */
namespace Norlebex.Wap.Papi.LinkLayer
{
    using Lib;
    using Protocols.Common;

    public static class Network
    {
        public static sbyte ReadInt8(this IStreamReader stream)
        {
            return (sbyte)stream.NextByte();
        }

        public static void WriteInt8(this IStreamWriter stream, sbyte value)
        {
            stream.WriteByte((byte)value);
        }


        public static byte ReadUInt8(this IStreamReader stream)
        {
            return stream.NextByte();
        }

        public static void WriteUInt8(this IStreamWriter stream, byte value)
        {
            stream.WriteByte((byte)value);
        }



        public static short ReadInt16(this IStreamReader stream)
        {
            // C# evaluates operands left to right, so the first NextByte supplies the low byte;
            // bytes FE FF give 0xFFFE, which the cast turns into -2.
            return (short)(stream.NextByte() * (1 << 0) +
                           stream.NextByte() * (1 << 8));
        }

        public static void WriteInt16(this IStreamWriter stream, short value)
        {
            stream.WriteByte((byte)value);
            stream.WriteByte((byte)(value >> 8));
        }

        public static ushort ReadUInt16(this IStreamReader stream)
        {
            return (ushort)(stream.NextByte() * (1 << 0) +
                            stream.NextByte() * (1 << 8));
        }

        public static void WriteUInt16BE(this IStreamWriter stream, ushort value)
        {
            stream.WriteByte((byte)(value >> 8));
            stream.WriteByte((byte)(value));
        }

        public static ushort ReadUInt16BE(this IStreamReader stream)
        {
            // The first byte read is the high byte: bytes 12 34 give 0x1234.
            return (ushort)(stream.NextByte() * (1 << 8) +
                            stream.NextByte() * (1 << 0));
        }

        public static void WriteUInt16(this IStreamWriter stream, ushort value)
        {
            stream.WriteByte((byte)value);
            stream.WriteByte((byte)(value >> 8));
        }



        public static int ReadInt32(this IStreamReader stream)
        {
            // The top byte is multiplied in int, so for values of 128 and above the sum wraps,
            // which in an unchecked context still leaves the right bit pattern.
            return (int)(stream.NextByte() * (1 << 0) +
                         stream.NextByte() * (1 << 8) +
                         stream.NextByte() * (1 << 16) +
                         stream.NextByte() * (1 << 24));
        }

        public static void WriteInt32(this IStreamWriter stream, int value)
        {
            stream.WriteByte((byte)value);
            // Each compound shift moves the next byte down, and only the low 8 bits are kept, so
            // the sign fill of a negative value doesn't matter. 0x12345678 goes out as 78 56 34
            // 12.
            stream.WriteByte((byte)(value >>= 8));
            stream.WriteByte((byte)(value >>= 8));
            stream.WriteByte((byte)(value >>= 8));
        }

        public static uint ReadUInt32(this IStreamReader stream)
        {
            // The sum is formed in int and then cast, so the bits are reinterpreted as unsigned;
            // the frame length field is read this way.
            return (uint)(stream.NextByte() * (1 << 0) +
                          stream.NextByte() * (1 << 8) +
                          stream.NextByte() * (1 << 16) +
                          stream.NextByte() * (1 << 24));
        }

        public static void WriteUInt32(this IStreamWriter stream, uint value)
        {
            stream.WriteByte((byte)value);
            stream.WriteByte((byte)(value >>= 8));
            stream.WriteByte((byte)(value >>= 8));
            stream.WriteByte((byte)(value >>= 8));
        }
    }
}
