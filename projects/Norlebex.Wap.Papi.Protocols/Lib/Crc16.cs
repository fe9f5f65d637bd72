using System.Collections.Generic;

namespace Norlebex.Wap.Papi.Lib
{
    /// <summary>
    /// CRC-16/CCITT (polynomial 0x1021, initial value 0xFFFF, no reflection, no final XOR). Sent big-endian
    /// after the data, the checksum over data and CRC is 0.
    /// </summary>
    public class Crc16
    {
        const ushort Polynomial = 0x1021;
        const ushort InitialValue = 0xFFFF;

        ushort _crc = InitialValue;

        public ushort Checksum
        {
            get { return _crc; }
        }

        public void Reset()
        {
            _crc = InitialValue;
        }

        public Crc16 Add(byte value)
        {
            _crc ^= (ushort)(value << 8);
            for (var bit = 0; bit < 8; bit++)
            {
                _crc = (_crc & 0x8000) != 0 ? (ushort)((_crc << 1) ^ Polynomial) : (ushort)(_crc << 1);
            }
            return this;
        }

        public Crc16 Add(IEnumerable<byte> values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
            return this;
        }

        public Crc16 Add(byte[] data, int offset, int length)
        {
            for (var i = offset; i < offset + length; i++)
            {
                Add(data[i]);
            }
            return this;
        }
    }
}
