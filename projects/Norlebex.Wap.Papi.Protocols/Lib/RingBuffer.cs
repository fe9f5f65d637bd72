/*
 * Fixed-size byte FIFO over one array that is one slot larger than the requested size, so equal
 * read and write indices always mean empty, and a full buffer still leaves one slot unused. Add
 * lets a caller-supplied source write straight into the backing array at the write index. Peek
 * enumerates the stored bytes without consuming them, and Remove consumes them by moving the read
 * index forward. Both indices wrap to zero at the end of the array.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;

namespace Norlebex.Wap.Papi.Lib
{
    public class RingBuffer
    {
        private readonly byte[] _buffer;
        private int _writeIdx;
        private int _readIdx;

        public int Capacity
        {
            get { return _buffer.Length - 1; }
        }

        public int UsedBytes
        {
            get
            {
                // With write at or before read the data wraps. For example, with length 8, read 6
                // and write 2, (8+2-6)%8 = 4; equal indices give 8%8 = 0.
                if (_writeIdx <= _readIdx)
                    return (_buffer.Length + _writeIdx - _readIdx) % _buffer.Length;

                return _writeIdx - _readIdx;
            }
        }

        public int FreeBytes
        {
            get { return (_buffer.Length) - UsedBytes - 1; }
        }

        public bool IsEmpty
        {
            get { return _readIdx == _writeIdx; }
        }

        public bool IsFull
        {
            get { return FreeBytes == 0; }
        }


        public RingBuffer(int bufferSize)
        {
            if (bufferSize < 0)
                throw new ArgumentOutOfRangeException("negative buffer sizes are not supported");

            _buffer = new byte[bufferSize + 1];
        }

        public void Clear()
        {
            _readIdx = _writeIdx = 0;
        }

        /// <summary>
        /// Runs lazily, so the indices are read while the sequence is enumerated, not when Peek is
        /// called.
        /// </summary>
        public IEnumerable<byte> Peek()
        {
            int peekIdx = _readIdx;

            while (peekIdx != _writeIdx)
            {
				yield return _buffer[peekIdx];
                if (++peekIdx == _buffer.Length) peekIdx = 0;
            }
        }

        public void Remove(int numberOfBytes)
        {
            if (numberOfBytes < 0)
                throw new ArgumentException("negative values not supported", "numberOfBytes");
            
            if(numberOfBytes > UsedBytes)
                throw new InvalidOperationException(Format.Invariant("not enough data to remove. (requested: {0}, available: {1})", numberOfBytes, UsedBytes));

            _readIdx += numberOfBytes;
            // Since numberOfBytes is at most UsedBytes, one subtraction is enough to wrap.
            if (_readIdx >= _buffer.Length)
                _readIdx -= _buffer.Length;
        }


        public delegate int DataSourceAccess(byte[] buffer, int offset, int maxLength);

        public int Add(DataSourceAccess source, int maxLength = int.MaxValue)
        {
            Guard.ArgumentNotNull(source, "source");

            if (maxLength < 0)
                throw new ArgumentOutOfRangeException("negative Values not supported", "maxLength");

            maxLength = Math.Min(maxLength, FreeBytes);

            int maxTotalCopyLength;
            // The source is called once for one contiguous region, so data that crosses the array
            // end needs a second Add. For example, with length 8, read 0 and write 5, FreeBytes is
            // 2 and the region to the end is 3, so 2 bytes are offered.
            if (_writeIdx >= _readIdx)
            {
                maxTotalCopyLength = _buffer.Length - _writeIdx;
            }
            else
            {
                maxTotalCopyLength = _readIdx - _writeIdx - 1;
            }

            int numberOfBytes = source(_buffer, _writeIdx, Math.Min(maxTotalCopyLength, maxLength));

            _writeIdx += numberOfBytes;
            if (_writeIdx == _buffer.Length)
                _writeIdx = 0;

            return numberOfBytes;
        }
    }
}
