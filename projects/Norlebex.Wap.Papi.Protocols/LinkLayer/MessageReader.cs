/*
 * Reassembles link-layer frames from a byte transport on a dedicated reader task and hands each
 * complete payload to callbacks. StartReaderTask may be called only once. It starts a loop that
 * fills a ring buffer from the transport and drives a state machine held in _processBufferAction.
 * The states hunt for the two marker bytes, parse and check the six header bytes, then wait for
 * the payload. Each state returns true when it changed state or consumed data, and false when more
 * input is needed. Dispose cancels the read and waits for the task, while _syncRoot guards the
 * disposed flag and task fields shared between the caller and the reader task.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Norlebex.Wap.Papi.LinkLayer
{
    using Lib;
    using Transport;

    public class MessageReader : IDisposable
    {
        public int BufferSize { get { return _ringBuffer.Capacity; } }

        /// <summary>
        /// receiveBufferSize fixes the ring buffer capacity, which also caps the frame size the
        /// header check accepts.
        /// </summary>
        public MessageReader(ITransport transport, ILog log, int receiveBufferSize)
        {
            _transport = Guard.ArgumentNotNull(transport, "transport");
            _log = Guard.ArgumentNotNull(log, "log");

            _ringBuffer = new RingBuffer(receiveBufferSize);
        }

        public void Dispose()
        {
            Task readerTask = null;
            lock (_syncRoot)
            {
                // Setting _disposed before cancelling tells the ending reader task not to raise
                // ConnectionLost for this deliberate shutdown.
                _disposed = true;
                if (_readerTask != null)
                {
                    _readerTaskCancellationTokenSource.Cancel();
                    readerTask = _readerTask;
                }
            }

            // The wait happens outside the lock because the reader task takes _syncRoot on its way
            // out; waiting while holding it would deadlock.
            if (readerTask != null)
            {
                readerTask.Wait();
            }
        }

        public void StartReaderTask(IMessageReaderCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");

            lock (_syncRoot)
            {
                if (_readerTask != null)
                {
                    throw new InvalidOperationException("message reader has already been started");
                }

                // Parser state and callbacks are set before the task starts, so its first loop
                // pass already sees them.
                _processBufferAction = ProcessBufferAction_WaitForMarker1;
                _callbacks = callbacks;
                _readerTaskCancellationTokenSource = new CancellationTokenSource();
                // LongRunning asks the scheduler for a dedicated thread, since the loop blocks on
                // transport reads for the reader's whole lifetime.
                _readerTask = Task.Factory.StartNew(ReaderTaskMethod, TaskCreationOptions.LongRunning);
            }
        }

        public bool ReaderTaskStarted
        {
            get
            {
                // Fast path without the lock: _readerTask is only ever set here, never cleared, so
                // a non-null read is final, and a null read is rechecked under the lock.
                if (_readerTask != null)
                {
                    return true;
                }

                lock (_syncRoot)
                {
                    return _readerTask != null;
                }
            }
        }


        void ReaderTaskMethod()
        {
            try
            {
                RingBuffer.DataSourceAccess readSerialData = null;
                while (true)
                {
                    // drop all input if buffer is already full due to unparseable input
                    if (_ringBuffer.IsFull)
                    {
                        // Besides discarding the bytes, the parser state is reset, because
                        // whatever frame was in progress can no longer complete.
                        _log.WarnFormat("dropping '{0}' incoming bytes due to buffer overflow", _ringBuffer.Capacity);
                        _processBufferAction = ProcessBufferAction_WaitForMarker1;
                        _ringBuffer.Clear();
                    }


                    // capture incoming data int circular buffer
                    readSerialData = readSerialData ?? ((buffer, offset, length) => _transport.Read(buffer, offset, length, _readerTaskCancellationTokenSource.Token));
                    var addedBytes = _ringBuffer.Add(readSerialData, int.MaxValue);

                    // A read that adds no bytes is treated as end of stream and ends the loop,
                    // which then reports ConnectionLost unless disposed.
                    if (addedBytes == 0)
                    {
                        break;
                    }


                    // process valid data in circular buffer
                    while (!_ringBuffer.IsEmpty)
                    {
                        // States run back to back while data remains; a false return means the
                        // current state needs more bytes, so control goes back to reading.
                        if (!_processBufferAction())
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception ends the task with a warning and falls through to the same
                // ConnectionLost handling as end of stream.
                _log.Warn("reader task ended unexpectedly", x);
            }

            bool disposed;
            lock (_syncRoot)
            {
                disposed = _disposed;
            }

            // ConnectionLost is raised only when the end was not caused by Dispose.
            if (!disposed)
            {
                SafeCallbackHelper.Invoke(_log, _callbacks.ConnectionLost);
            }
        }



        /// <summary>
        /// Scans the buffered bytes for marker 1. When none is buffered, every byte is dropped and
        /// false is returned so the loop reads more input; otherwise leading bytes are discarded,
        /// one byte is consumed and the state moves to marker 2.
        /// </summary>
        bool ProcessBufferAction_WaitForMarker1()
        {
            // read first marker byte
            var offset = _ringBuffer.Peek().IndexOf(MsgMarker1);

            // drop all data until the next marker (or data stream end)
            var dropCount = offset < 0 ? _ringBuffer.UsedBytes : Math.Max(offset - 1, 0);
            if (dropCount > 0)
            {
                _log.InfoFormat("dropping {0} unexpected bytes while waiting for marker 1", dropCount);
                _ringBuffer.Remove(dropCount);
            }


            // advance?
            //  yes: state switch
            if (offset >= 0)
            {
                _ringBuffer.Remove(1);
                _processBufferAction = ProcessBufferAction_WaitForMarker2;
                return true;
            }

            //  no: send end of data processing
            return false;
        }

        /// <summary>
        /// Checks the byte right after marker 1. A mismatch resets to marker 1 without consuming
        /// the byte, so a byte that is itself marker 1 can still start the next frame.
        /// </summary>
        bool ProcessBufferAction_WaitForMarker2()
        {
            if (_ringBuffer.IsEmpty)
            {
                return false;
            }

            var marker2 = _ringBuffer.Peek().First();
            if (marker2 != MsgMarker2)
            {
                _log.Info("reset message parsing at state 'wait for marker 2'");
                _processBufferAction = ProcessBufferAction_WaitForMarker1;
                return true;
            }

            _ringBuffer.Remove(1);
            _processBufferAction = ProcessBufferAction_WaitForHeader;
            return true;
        }

        /// <summary>
        /// Parses the six bytes after the markers: a little-endian UInt32 length, a flags byte and
        /// a link id. Ids up to LinkIdMax select the legacy frame, whose length field counts the
        /// payload plus one and carries no checksum. Higher ids select Link+, whose length field
        /// counts the whole frame including the two checksum bytes.
        /// </summary>
        bool ProcessBufferAction_WaitForHeader()
        {
            if (_ringBuffer.UsedBytes < 6)
            {
                return false;
            }

            // The reader works on a peek, so nothing is consumed until the Remove below.
            var stream = new StreamReader(_ringBuffer.Peek());

            var msgLength = stream.ReadUInt32();
            var flags = stream.NextByte();
            var msgLinkId = stream.NextByte();

            // The checksum is seeded with both markers and the raw header bytes, since the
            // sender's CRC covers the frame from marker 1 on.
            _msgCrc.Reset();
            _msgCrc.Add(MsgMarker1);
            _msgCrc.Add(MsgMarker2);
            _msgCrc.Add(_ringBuffer.Peek().Take(6));

            // The header is consumed before validation, so a rejected header is skipped and
            // hunting resumes with the bytes after it.
            _ringBuffer.Remove(6);

            if (msgLinkId <= LinkIdMax)
            {
                if ((flags != 0) &&
                    (flags != 1))
                {
                    _log.WarnFormat("don't know how to process flags value '{0}'. aborting.", flags);
                    _processBufferAction = ProcessBufferAction_WaitForMarker1;
                    return true;
                }

                // Turns the legacy length into a full-frame size: field 11 gives 18, that is 10
                // payload bytes after the 8-byte header. A field near UInt32.MaxValue wraps past
                // zero here, for example 0xFFFFFFF9 becomes 0, which the next check rejects.
                msgLength += 7;

                if (msgLength < MsgHeaderSize)
                {
                    _log.WarnFormat("invalid message length value '{0}'. aborting.", msgLength);
                    _processBufferAction = ProcessBufferAction_WaitForMarker1;
                    return true;
                }
            }
            else
            {
                if (flags != 0)
                {
                    _log.WarnFormat("don't know how to process flags value '{0}'. aborting.", flags);
                    _processBufferAction = ProcessBufferAction_WaitForMarker1;
                    return true;
                }

                // A Link+ frame must hold at least the header and checksum, 10 bytes, leaving a
                // payload of zero or more bytes.
                if (msgLength < MsgHeaderSize + MsgChecksumSize)
                {
                    _log.WarnFormat("invalid message length value '{0}'. aborting.", msgLength);
                    _processBufferAction = ProcessBufferAction_WaitForMarker1;
                    return true;
                }
            }

            // The rest of the frame must fit in the ring buffer, otherwise it could never be fully
            // buffered and the overflow path would fire instead.
            if (msgLength - MsgHeaderSize > _ringBuffer.Capacity)
            {
                _log.WarnFormat("message length value '{0}' exceeds receive buffer size '{1}'. aborting.", msgLength, _ringBuffer.Capacity);
                _processBufferAction = ProcessBufferAction_WaitForMarker1;
                return true;
            }

            _msgLinkId = msgLinkId;
            // Bytes still to wait for: for Link+ the payload plus 2 checksum bytes (field 30 gives
            // 22), for legacy the payload only.
            _msgPayloadLenWithCrc = (int)(msgLength - MsgHeaderSize);
            _processBufferAction = ProcessBufferAction_WaitForPayload;
            return true;
        }

        /// <summary>
        /// Waits until the whole rest of the frame is buffered, then checks it where needed and
        /// delivers it to the callback matching the frame kind.
        /// </summary>
        bool ProcessBufferAction_WaitForPayload()
        {
            if (_ringBuffer.UsedBytes < _msgPayloadLenWithCrc)
            {
                return false;
            }

            if (_msgLinkId > LinkIdMax)
            {
                // Link+ message
                if (_msgCrc.Add(_ringBuffer.Peek().Take(_msgPayloadLenWithCrc)).Checksum != 0)
                {
                    // The CRC over the frame including its trailing checksum bytes must come out
                    // zero. On failure nothing is removed, so the payload bytes are rescanned for
                    // marker 1.
                    _log.Warn("discarding message due to failed CRC check.");
                    _processBufferAction = ProcessBufferAction_WaitForMarker1;
                    return true;
                }

                // The two checksum bytes are cut off before the payload reaches the callback.
                var stream = new StreamReader(_ringBuffer.Peek().Take(_msgPayloadLenWithCrc - MsgChecksumSize));
                SafeCallbackHelper.Invoke(_log, () => _callbacks.WapLinkPlusMessageReceived(_msgLinkId, stream));
            }
            else
            {
                // Legacy WAP Link message
                var stream = new StreamReader(_ringBuffer.Peek().Take(_msgPayloadLenWithCrc));
                SafeCallbackHelper.Invoke(_log, () => _callbacks.WapLinkMessageReceived(_msgLinkId, stream));
            }

            // Removal comes after the callback returns; the stream handed over was built on a peek
            // of these bytes.
            _ringBuffer.Remove(_msgPayloadLenWithCrc);
            _processBufferAction = ProcessBufferAction_WaitForMarker1;
            return true;
        }


        /// <summary>
        /// Frame start markers; MessageWriter emits the same pair.
        /// </summary>
        const byte MsgMarker1 = 0xA5;
        const byte MsgMarker2 = 0x5A;
        /// <summary>
        /// Link ids up to this value mark legacy frames, larger ones Link+ frames.
        /// </summary>
        const byte LinkIdMax = 14;
        /// <summary>
        /// Two markers, four length bytes, flags and link id.
        /// </summary>
        const int MsgHeaderSize = 8;
        const int MsgChecksumSize = 2;

        readonly object _syncRoot = new object();
        bool _disposed;

        readonly ITransport _transport;
        readonly ILog _log;

        Task _readerTask;
        CancellationTokenSource _readerTaskCancellationTokenSource;

        readonly RingBuffer _ringBuffer;

        IMessageReaderCallbacks _callbacks;
        /// <summary>
        /// Current parser state; after start only the reader task reads or changes it.
        /// </summary>
        Func<bool> _processBufferAction;
        readonly Crc16 _msgCrc = new Crc16();

        byte _msgLinkId;
        /// <summary>
        /// Set per header; for legacy frames it holds the payload length alone, with no checksum
        /// bytes.
        /// </summary>
        int _msgPayloadLenWithCrc;
    }
}
