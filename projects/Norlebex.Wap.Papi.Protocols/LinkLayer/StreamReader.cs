/*
 * A forward-only reader over any byte sequence. A single enumerator is created in the constructor
 * and each NextByte call advances it, so a byte that has been read cannot be read again.
 */
using System.Collections.Generic;
using System.IO;

namespace Norlebex.Wap.Papi.LinkLayer
{
    /// <summary>
    /// Reads values from a byte sequence.
    /// </summary>
    public class StreamReader : IStreamReader
    {
        public StreamReader(IEnumerable<byte> source)
        {
            _stream = Guard.ArgumentNotNull(source, "source");
            _iterator = _stream.GetEnumerator();
        }


        /// <summary>
        /// Returns the whole original sequence, not the unread remainder.
        /// </summary>
        public IEnumerable<byte> Stream
        {
            get { return _stream; }
        }


        /// <summary>
        /// Example: over a two-byte source, the third call throws EndOfStreamException.
        /// </summary>
        public byte NextByte()
        {
            if (!_iterator.MoveNext())
            {
                throw new EndOfStreamException("stream end reached");
            }
            else
            {
                return _iterator.Current;
            }
        }


        readonly IEnumerable<byte> _stream;
        readonly IEnumerator<byte> _iterator;
    }
}
