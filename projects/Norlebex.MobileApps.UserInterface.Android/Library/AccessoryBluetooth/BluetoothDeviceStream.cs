/*
 * Wraps a connected Bluetooth socket as a non-seekable read/write stream and turns Java exceptions
 * into .NET ones. Reads and writes go straight to the socket's input and output streams. Dispose
 * closes both streams and the socket once, then raises Disconnected. Length, Position, Seek and
 * SetLength throw NotSupportedException.
 */
using System;
using Android.Bluetooth;
using Java.IO;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;

using IndexOutOfBoundsException = Java.Lang.IndexOutOfBoundsException;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth
{
    public sealed class BluetoothDeviceStream : DeviceStream
    {
        #region Private fields

        private readonly BluetoothSocket _socket;
        private readonly AtomicBool _disposed;

        #endregion

        #region Constructor

        /// <summary>
        /// The stream takes ownership of the socket, because disposing the stream closes it.
        /// </summary>
        internal BluetoothDeviceStream(BluetoothSocket socket)
        {
            _socket            = Guard.ArgumentNotNull(socket, "device");
            _disposed          = new AtomicBool();
        }

        #endregion

        #region 'IDeviceStream' implementation

        public override event EventHandler Disconnected;

        public override void Flush()
        {
            try
            {
                _socket.OutputStream.Flush();
            }
            catch (IOException e)
            {
                throw new System.IO.IOException("Flush failed", e);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            Guard.ArgumentNotNull(buffer, "buffer");
            // Bounds are checked before the Java call. An IndexOutOfBoundsException that Java
            // still throws is turned into an ArgumentException below.
            Guard.ArgumentIncludesRange(buffer, offset, count);

            try
            {
                int read = _socket.InputStream.Read(buffer, offset, count);
                // Java streams return -1 at end of stream, but .NET callers expect 0. Any negative
                // count therefore becomes 0, so a read at end of stream returns 0 instead of -1.
                return read < 0 ? 0 : read;
            }
            catch (IOException e)
            {
                // Java IOExceptions are wrapped in System.IO.IOException so callers only have to
                // handle the .NET type.
                throw new System.IO.IOException("Read failed", e);
            }
            catch (IndexOutOfBoundsException e)
            {
                throw new ArgumentException("Read failed", e);
            }
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            Guard.ArgumentNotNull(buffer, "buffer");
            Guard.ArgumentIncludesRange(buffer, offset, count);

            try
            {
                // Writes pass straight through. Flushing is left to Flush.
                _socket.OutputStream.Write(buffer, offset, count);
            }
            catch (IOException e)
            {
                throw new System.IO.IOException("Write failed", e);
            }
            catch (IndexOutOfBoundsException e)
            {
                throw new ArgumentException("Write failed", e);
            }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override long Length
        {
            get { throw new NotSupportedException();  }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion

        #region Base behavior

        protected override void Dispose(bool disposing)
        {
            // Disconnect runs only when the flag's test finds it unset, and that same test sets
            // it. Repeated Dispose calls therefore close the socket and raise Disconnected once.
            if (disposing && !_disposed.TestAndSet())
            {
                Log.I(this, "Disposing stream.");
                Disconnect();
            }

            // Base disposal runs on every call, whether or not this call disconnected.
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Input, output and socket are each closed in their own try block. A failed close is
        /// logged and the remaining closes still run. Disconnected is raised after all three, even
        /// if some of them failed.
        /// </summary>
        private void Disconnect()
        {
            try
            {
                _socket.InputStream.Close();
            }
            catch (IOException e)
            {
                Log.W(this, "Close failed: {0}", e);
            }

            try
            {
                _socket.OutputStream.Close();
            }
            catch (IOException e)
            {
                Log.W(this, "Close failed: {0}", e);
            }

            try
            {
                _socket.Close();
            }
            catch (IOException e)
            {
                Log.W(this, "Close failed: {0}", e);
            }

            Log.I(this, "Stream disposed.");
            Disconnected.Notify(this, System.EventArgs.Empty);
            Log.I(this, "Disconnect reported.");
        }

        #endregion
    }
}
