namespace Norlebex.MobileApps.WapLinkPlus
{
    using System;
    using System.Threading;
    using System.IO;

    using Norlebex.MobileApps.Core;
    using Norlebex.Wap.Papi.Transport;

	/// <summary>
	/// Adapts any Stream to the byte transport and turns its I/O failures into
	/// WapLinkPlusCommunicationException.
	/// </summary>
	public sealed class StreamTransport : ITransport, IDisposable
	{
		/// <summary>
		///     Constructor providing a binary stream.
		/// </summary>
		public StreamTransport(Stream stream)
		{
			this._stream = Guard.ArgumentNotNull(stream, "stream");
		}

		/// <summary>
		///     Writes a byte array to the transport.
		/// </summary>
		/// <param name="buffer">The byte array.</param>
		/// <param name="offset">The zero-based byte offset in <paramref name="buffer"/> at which to begin copying bytes to the current transport.</param>
		/// <param name="length">The number of bytes to be written to the current transport.</param>
		public void Write(byte[] buffer, int offset, int length)
		{
			try
			{
				this._stream.Write(buffer, offset, length);
			}
			catch (IOException ex)
			{
				throw new WapLinkPlusCommunicationException("Write failed", ex);
			}
		}

		/// <summary>
		///     Reads bytes from the transport and writes them into a byte array.
		/// </summary>
		/// <param name="buffer">The byte array.</param>
		/// <param name="offset">The zero-based byte offset in <paramref name="buffer"/> at which to begin storing the data read from the current transport.</param>
		/// <param name="maxLength">The maximum number of bytes to be read from the current transport.</param>
		/// <param name="ct">A CancellationToken to cancel the operation.</param>
		/// <returns>The total number of bytes read into the buffer.This might be less than the number of bytes requested if that number of bytes are not currently available and must wait for additional times to become available.</returns>
		public int Read(byte[] buffer, int offset, int maxLength, CancellationToken ct)
		{
            // Cancelling the token disposes the stream, which is the only way to end a Read that
            // is blocked; the transport cannot be used after that. Disposing the registration on
            // exit stops a later cancel from closing the stream.
            using (ct.Register(this.Dispose))
			{

	            var length = 0 ;

	            // Dispose of the stream once the token is cancelled to unblock the (possible) blocking Read call.
	            try
	            {
		            // Returns 0 at end of stream and may return fewer than maxLength bytes, so
		            // callers must loop until they have the bytes they need.
		            length = _stream.Read(buffer, offset, maxLength);
	            }
	            catch (IOException ex)
	            {
		            // Only IOException becomes a link error; the error a read throws once
		            // cancellation has disposed the stream is not of that type and passes through
		            // unchanged.
		            throw new WapLinkPlusCommunicationException("Read failed", ex);
	            }

	            return length;
			}
		}

		/// <summary>
		///    Disposes the given object.
		/// </summary>
		public void Dispose()
		{
			this._stream.Dispose();
		}

		readonly Stream _stream;
	}
}
