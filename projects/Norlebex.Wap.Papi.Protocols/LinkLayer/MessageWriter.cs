/*
 * Serialises outgoing link-layer frames into a fixed buffer that goes to the transport whenever it
 * fills, and at FinalizeMessage. A message begins with StartRawMessage or one of the two frame
 * helpers, which reset the buffer, the checksum and the planned byte count. WriteByte and
 * WriteBlock then append data and update the CRC when it is enabled. FinalizeMessage appends the
 * checksum, flushes and checks that exactly the planned number of bytes went out, while the
 * Network extension methods write multi-byte values through WriteByte.
 */
using System;

namespace Norlebex.Wap.Papi.LinkLayer
{
    using Lib;
    using Protocols.Common;
    using Transport;

    public class MessageWriter : IStreamWriter
    {
        public int BufferSize { get { return _buffer.Length; } }

        public MessageWriter(ITransport transport, int bufferSize)
        {
            _transport = Guard.ArgumentNotNull(transport, "transport");

            // A size of zero or less is rejected because WriteByte needs at least one free slot
            // after flushing.
            if (bufferSize <= 0)
            {
                throw new ArgumentOutOfRangeException("bufferSize");
            }
            _buffer = new byte[bufferSize];
        }


        /// <summary>
        /// int.MinValue means no planned size and turns the size check off; any other value is
        /// counted down by each flush.
        /// </summary>
        public void StartRawMessage(bool calcCrc, int plannedMessageSize = int.MinValue)
        {
            _calculateCrc = calcCrc;
            _plannedMessageSize = plannedMessageSize;

            _bufferFillLevel = 0;
            _crcCalculator.Reset();
        }

        /// <summary>
        /// Builds a Link+ header whose length field holds the full frame size. Payload 20 gives 20
        /// + 8 + 2 = 30, which is both written and returned.
        /// </summary>
        public UInt32 StartWapLinkPlusMessage(byte linkId, UInt32 payloadLength)
        {
            var totalMsgSize = payloadLength + MsgHeaderSize + MsgChecksumSize;

            // CRC starts before the markers, matching the reader, which seeds its check with both
            // markers.
            StartRawMessage(true, (int)totalMsgSize);

            WriteByte(MsgMarker1);
            WriteByte(MsgMarker2);
            Network.WriteUInt32(this, totalMsgSize);
            WriteByte(0);
            WriteByte(linkId);

            return totalMsgSize;
        }

        /// <summary>
        /// Builds a legacy header with no checksum: the length field holds payload + 1, flags is 1
        /// and the version sits where Link+ carries the link id. Payload 20 gives field 21 and 28
        /// bytes in all.
        /// </summary>
        public UInt32 StartWapLinkMessage(byte protocolVersion, UInt32 payloadLength)
        {
            var totalMsgSize = payloadLength + MsgHeaderSize;

            StartRawMessage(false, (int)totalMsgSize);

            WriteByte(MsgMarker1);
            WriteByte(MsgMarker2);
            Network.WriteUInt32(this, payloadLength + 1);
            WriteByte(1);
            WriteByte(protocolVersion);

            return totalMsgSize;
        }


        public void FinalizeMessage()
        {
            if (_calculateCrc)
            {
                // The checksum is taken before it is written and goes out high byte first; its two
                // bytes pass through WriteByte, so they count toward the planned size.
                Network.WriteUInt16BE(this, _crcCalculator.Checksum);
                _crcCalculator.Reset();
            }

            FlushBuffer();

            // After the flush the counter holds planned minus written, so a positive value means
            // too few bytes. The exception comes after the bytes have already gone to the
            // transport.
            if ((_plannedMessageSize != int.MinValue) && (_plannedMessageSize != 0))
            {
                throw new InvalidOperationException(Format.Invariant("wrote a different number of bytes than advertized (difference: {0})", _plannedMessageSize));
            }
        }


        public void WriteByte(byte value)
        {
            // Flushing before a write rather than after leaves the last bytes buffered until
            // FinalizeMessage.
            if (_bufferFillLevel >= _buffer.Length)
            {
                FlushBuffer();
            }

            _buffer[_bufferFillLevel++] = value;

            if (_calculateCrc)
            {
                _crcCalculator.Add(value);
            }
        }

        public void WriteBlock(byte[] data, int offset, int length)
        {
            Guard.ArgumentNotNull(data, "data");
            Guard.ArgumentValidRange(data, offset, length);

            while (length > 0)
            {
                if (_bufferFillLevel >= _buffer.Length) 
                {   
                    FlushBuffer(); 
                }

                // Each pass copies as much as fits: a 10-byte block into a 4-byte buffer with 1
                // byte free goes 1, 4, 4, 1, with flushes in between.
                var chunkLength = Math.Min(length, _buffer.Length - _bufferFillLevel);
                Array.Copy(data, offset, _buffer, _bufferFillLevel, chunkLength);

                if (_calculateCrc) 
                {   
                    _crcCalculator.Add(data, offset, chunkLength); 
                }

                _bufferFillLevel += chunkLength;
                offset += chunkLength;
                length -= chunkLength;
            }
        }

        void FlushBuffer()
        {
            if (_bufferFillLevel > 0)
            {
                _transport.Write(_buffer, 0, _bufferFillLevel);

                // Only bytes actually handed to the transport count against the planned size.
                if (_plannedMessageSize != int.MinValue)
                {
                    _plannedMessageSize -= _bufferFillLevel;
                }

                _bufferFillLevel = 0;
            }
        }


        const byte MsgMarker1 = 0xA5;
        const byte MsgMarker2 = 0x5A;
        const int MsgHeaderSize = 8;
        const int MsgChecksumSize = 2;

        readonly Lib.Crc16 _crcCalculator = new Lib.Crc16();

        readonly Transport.ITransport _transport;
        readonly byte[] _buffer;

        bool _calculateCrc;
        int _plannedMessageSize;
        int _bufferFillLevel;
    }
}
