/*
 * Holds bytes in a fixed array under a lock, appending at the end and taking from the front.
 * Enqueue rejects any write that would not fit whole and calls the overflow handler instead.
 */
using System;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Library.Core {
    public sealed class FixedCapacityConcurrentQueue {
        #region Fields

        private readonly byte[] _buffer;
        private int _length;

        private readonly Action _overflowHandler;

        #endregion

        #region Constructors

        public FixedCapacityConcurrentQueue(int capacity, Action overflowHandler) {
            _buffer = new byte[capacity];
            _overflowHandler = Guard.ArgumentNotNull(overflowHandler, "overflowHandler");
        }

        #endregion

        #region Public

        #region Methods

        public int Enqueue(byte[] data, int offset, int count) {
            lock (_buffer) {
                // Example: capacity 8 with 5 bytes held and count 4 gives 9, which exceeds 8, so
                // nothing is copied and 5 is returned.
                if (count + _length > _buffer.Length) {
                    _overflowHandler();

                    return _length;
                }

                Buffer.BlockCopy(data, offset, _buffer, _length, count);

                _length += count;

                return _length;
            }
        }

        public int Dequeue(byte[] buffer, int offset, int count, ref int bytesDequeued) {
            lock (_buffer) {
                bytesDequeued = Math.Min(count, _length);

                Buffer.BlockCopy(_buffer, 0, buffer, offset, bytesDequeued);
                // Moves the remaining bytes to the front: with 5 bytes held and count 3, 3 bytes
                // are copied out, 2 move down, and 2 is returned.
                Buffer.BlockCopy(_buffer, bytesDequeued, _buffer, 0, _length - bytesDequeued);

                _length -= bytesDequeued;

                return _length;
            }
        }

        #endregion

        #endregion
    }
}
