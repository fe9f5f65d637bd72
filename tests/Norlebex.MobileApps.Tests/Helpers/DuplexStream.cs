using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>One end of an in-memory duplex link; closing either end ends the reads on both.</summary>
    public sealed class DuplexStream : Stream
    {
        private readonly BlockingCollection<byte[]> _in, _out;
        private byte[] _current = new byte[0];
        private int _position;

        private DuplexStream(BlockingCollection<byte[]> input, BlockingCollection<byte[]> output) { _in = input; _out = output; }

        public static (DuplexStream, DuplexStream) CreatePair()
        {
            var a = new BlockingCollection<byte[]>();
            var b = new BlockingCollection<byte[]>();
            return (new DuplexStream(a, b), new DuplexStream(b, a));
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            while (_position >= _current.Length)
            {
                if (!_in.TryTake(out _current, 100)) { if (_in.IsCompleted) return 0; _current = new byte[0]; continue; }
                _position = 0;
            }
            var n = Math.Min(count, _current.Length - _position);
            Array.Copy(_current, _position, buffer, offset, n);
            _position += n;
            return n;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var copy = new byte[count];
            Array.Copy(buffer, offset, copy, 0, count);
            try { _out.Add(copy); } catch (InvalidOperationException e) { throw new IOException("closed", e); }
        }

        protected override void Dispose(bool disposing) { _in.CompleteAdding(); _out.CompleteAdding(); base.Dispose(disposing); }
        public override void Flush() { }
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    /// <summary>Runs what is invoked at once and what is begun on the thread pool.</summary>
    public sealed class PoolDispatcher : IMainThreadDispatcher
    {
        public bool IsCurrentThreadMain => false;
        public void Invoke(Action action) => action();
        public T Invoke<T>(Func<T> func) => func();
        public Task InvokeAsync(Func<Task> func) => func();
        public Task<T> InvokeAsync<T>(Func<Task<T>> func) => func();
        public void BeginInvoke(Action action) => ThreadPool.QueueUserWorkItem(_ => action());
    }
}
