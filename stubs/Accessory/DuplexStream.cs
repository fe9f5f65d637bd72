// Stand-in for the Bluetooth RFCOMM link between phone and streamer: two in-memory byte channels
// joined as a pair of streams. Closing either end breaks the link: reads on both ends return 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Accessory
{
    internal sealed class DuplexStream : Stream
    {
        private sealed class Link
        {
            public readonly Queue<byte>[] Channels = { new Queue<byte>(), new Queue<byte>() };
            public bool Broken;
        }

        private readonly Link _link;
        private readonly int _readChannel;

        private DuplexStream(Link link, int readChannel)
        {
            _link = link;
            _readChannel = readChannel;
        }

        public static DuplexStream[] CreatePair()
        {
            var link = new Link();
            return new[] { new DuplexStream(link, 0), new DuplexStream(link, 1) };
        }

        public void Break()
        {
            lock (_link)
            {
                _link.Broken = true;
                Monitor.PulseAll(_link);
            }
        }

        /// <summary>
        /// Arguments go unchecked: a null buffer or a negative offset gives NullReferenceException
        /// or IndexOutOfRangeException, unlike MemoryStream, which throws ArgumentNullException or
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (_link)
            {
                var channel = _link.Channels[_readChannel];
                while (channel.Count == 0 && !_link.Broken)
                {
                    Monitor.Wait(_link);
                }
                if (_link.Broken)
                {
                    return 0;
                }
                var read = 0;
                while (read < count && channel.Count > 0)
                {
                    buffer[offset + read++] = channel.Dequeue();
                }
                return read;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            lock (_link)
            {
                if (_link.Broken)
                {
                    throw new IOException("The Bluetooth link is broken.");
                }
                var channel = _link.Channels[1 - _readChannel];
                for (var i = 0; i < count; i++)
                {
                    channel.Enqueue(buffer[offset + i]);
                }
                Monitor.PulseAll(_link);
            }
        }

        protected override void Dispose(bool disposing)
        {
            Break();
            base.Dispose(disposing);
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
