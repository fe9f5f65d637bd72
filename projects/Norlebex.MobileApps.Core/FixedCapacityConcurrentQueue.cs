/*
 * Fixed-size byte FIFO guarded by a lock on its buffer. Enqueue appends a chunk or, if it would
 * not fit, calls the overflow handler and drops the whole chunk; Dequeue copies from the front and
 * shifts the rest down. Both return the bytes left stored.
 */
using System;

namespace Norlebex.MobileApps.Core
{
    public sealed class FixedCapacityConcurrentQueue
    {
        private readonly byte[] _buffer;
        private readonly Action _overflowHandler;
        private int _length;

        public FixedCapacityConcurrentQueue(int capacity, Action overflowHandler)
        {
            _buffer = new byte[capacity];
            _overflowHandler = Guard.ArgumentNotNull(overflowHandler, "overflowHandler");
        }

        public int Enqueue(byte[] data, int offset, int count)
        {
            lock (_buffer)
            {
                // Example: capacity 8, length 6, count 3 gives 9 > 8, so the handler runs inside
                // the lock, nothing is copied and 6 is returned.
                if ((count + _length) > _buffer.Length)
                {
                    _overflowHandler();
                    return _length;
                }
                Buffer.BlockCopy(data, offset, _buffer, _length, count);
                _length += count;
                return _length;
            }
        }

        public int Dequeue(byte[] buffer, int offset, int count, ref int bytesDequeued)
        {
            lock (_buffer)
            {
                bytesDequeued = Math.Min(count, _length);
                Buffer.BlockCopy(_buffer, 0, buffer, offset, bytesDequeued);
                // Example: length 6, dequeue 4 copies bytes 0..3 out and moves bytes 4..5 to 0..1,
                // leaving 2; BlockCopy handles the overlapping copy.
                Buffer.BlockCopy(_buffer, bytesDequeued, _buffer, 0, _length - bytesDequeued);
                _length -= bytesDequeued;
                return _length;
            }

        }
    }
}
