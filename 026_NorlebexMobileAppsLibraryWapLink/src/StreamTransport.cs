using System.IO;
using System.Threading;
using Norlebex.MobileApps.Core;
using Norlebex.Wap.Papi.Transport;


namespace Norlebex.MobileApps.Library.WapLinkPlus
{
    /// <summary>
    /// Implements the RELAY interface as defined by the FSI .Net Bridge.
    /// It is based on the Stream class.
    /// </summary>
    public sealed class StreamTransport : ITransport
    {
        private readonly Stream _stream;

        public StreamTransport(Stream stream)
        {
            _stream = Guard.ArgumentNotNull(stream, "stream");
        }

        /// <summary>
        /// Writes data to to the stream.
        /// </summary>
        /// <param name="buffer">An byte array containing the data to be sent over the stream.</param>
        /// <param name="offset">The zero-based byte offset in data at which to begin sending data to
        /// the stream.</param>
        /// <param name="length">The number of bytes to be sent to the stream.</param>
        public void Write(byte[] buffer, int offset, int length)
        {
            try
            {
                _stream.Write(buffer, offset, length);
            }
            catch (IOException e)
            {
                // Mapped to the app's communication error so callers handle one exception type;
                // the original stays as the inner exception.
                throw new WapLinkPlusCommunicationException("Write failed", e);
            }
        }

        /// <summary>
        /// Read data from the stream.
        /// </summary>
        /// <param name="buffer">An array of bytes that serves as the data buffer.</param>
        /// <param name="offset">The zero-based byte offset in buffer at which to begin storing the
        /// data read from the Stream</param>
        /// <param name="maxLength">The maximum number of bytes to read.</param>
        /// <returns>The number of bytes read from stream.</returns>
        public int Read(byte[] buffer, int offset, int maxLength, CancellationToken ct)
        {
            // A cancelled token disposes the whole stream, so a blocking Read can return or throw;
            // after cancellation this transport cannot be used again. Disposing the registration
            // on exit keeps a later cancel from closing the stream.
            using (ct.Register(Dispose))
            {
                int ret = 0;

                try
                {
                    // Returns 0 at end of stream and may return fewer than maxLength bytes;
                    // callers must loop for a full frame.
                    ret = _stream.Read(buffer, offset, maxLength);
                }
                catch (IOException e)
                {
                    // Only IOException is mapped; other exceptions from a disposed or cancelled
                    // stream pass through unchanged.
                    throw new WapLinkPlusCommunicationException("Read failed", e);
                }
                return ret;
            }
        }

        /// <summary>
        /// Disposes the object and frees all resources which were created during its
        /// construction. After the object is disposed it can't be used anymore.
        /// </summary>
        public void Dispose()
        {
            // Ownership of the stream lies here; disposing the transport closes the stream given
            // to the constructor.
            _stream.Dispose();
        }
    }
}
