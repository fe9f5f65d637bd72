/*
 * Forms an in-memory byte link. BytePipe queues copies of written chunks and hands them to the
 * reader piece by piece, blocking until data arrives or the read is cancelled. PipeTransport
 * exposes two pipes as an ITransport, reading from one and writing to the other, so two transports
 * built with the pipes crossed make a two-way link. SilentLog drops every log call and returns
 * InvalidOperationException for communication errors.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Transport;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>One direction of an in-memory link: what is written is read on the other end.</summary>
    public sealed class BytePipe
    {
        /// <summary>
        /// Writers only add to the queue; _current and _position hold the partly read chunk and are
        /// touched only by Read.
        /// </summary>
        private readonly BlockingCollection<byte[]> _chunks = new BlockingCollection<byte[]>();
        private byte[] _current = new byte[0];
        private int _position;

        public void Write(byte[] buffer, int offset, int length)
        {
            // The copy lets the caller reuse its buffer as soon as Write returns.
            var copy = new byte[length];
            Array.Copy(buffer, offset, copy, 0, length);
            _chunks.Add(copy);
        }

        public int Read(byte[] buffer, int offset, int maxLength, CancellationToken cancellationToken)
        {
            try
            {
                // Take blocks until a chunk arrives; the loop also skips zero-length chunks.
                while (_position >= _current.Length) { _current = _chunks.Take(cancellationToken); _position = 0; }
            }
            catch (OperationCanceledException) { return 0; }
            // A 10-byte chunk read with maxLength 4 is returned as 4, 4 and 2 bytes, and only the
            // following Read takes a new chunk.
            var count = Math.Min(maxLength, _current.Length - _position);
            Array.Copy(_current, _position, buffer, offset, count);
            _position += count;
            return count;
        }
    }

    public sealed class PipeTransport : ITransport
    {
        private readonly BytePipe _input, _output;
        /// <summary>
        /// To connect two ends, one transport's output pipe must be the other's input.
        /// </summary>
        public PipeTransport(BytePipe input, BytePipe output) { _input = input; _output = output; }
        public void Write(byte[] buffer, int offset, int length) { _output.Write(buffer, offset, length); }
        public int Read(byte[] buffer, int offset, int maxLength, CancellationToken cancellationToken) { return _input.Read(buffer, offset, maxLength, cancellationToken); }
        public void Dispose() { }
    }

    public sealed class SilentLog : ILog, IExceptionFactory
    {
        public void DebugFormat(string format, params object[] args) { }
        public void Info(string message, Exception ex = null) { }
        public void InfoFormat(string format, params object[] args) { }
        public void Warn(string message, Exception ex = null) { }
        public void WarnFormat(string format, params object[] args) { }
        /// <summary>
        /// The exception is returned, not thrown; the caller decides whether to throw it.
        /// </summary>
        public Exception CreateCommunicationException(string message, Exception inner = null) { return new InvalidOperationException(message, inner); }
    }
}
