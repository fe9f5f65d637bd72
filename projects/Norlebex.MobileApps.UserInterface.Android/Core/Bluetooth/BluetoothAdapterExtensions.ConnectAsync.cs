/*
 * Opens an RFCOMM client connection to a remote Bluetooth device and returns the connected socket.
 * The arguments are checked first. The device lookup, socket creation and connect then run inside
 * a delegate passed to TaskGroup.Run with the caller's token. The socket is kept in a local that
 * the delegate captures and is returned once the run completes. Cancellation reaches the connect
 * by closing the socket from a token registration, and the connect failure that follows is
 * reported as cancellation rather than as an I/O error.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Java.Util;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Extension methods for BluetoothAdapter class.
    /// </summary>
    public static partial class BluetoothAdapterExtensions
    {
        #region Public Methods

        /// <summary>
        /// Connects to the specified address as client with the given uuid and security.
        /// Returns the resulting BluetoothSocket.
        /// </summary>
        /// <param name="this">
        /// The BluetoothAdapter instance.
        /// </param>
        /// <param name="address">
        /// The Bluetooth address.
        /// </param>
        /// <param name="uuid">
        /// The uuid.
        /// </param>
        /// <param name="security">
        /// The security.
        /// </param>
        /// <param name="cancellationToken">
        /// The CancellationToken for cancelling the operation.
        /// </param>
        public static async Task<BluetoothSocket> ConnectAsync(this BluetoothAdapter @this, string address, UUID uuid, BluetoothSocketSecurity security, CancellationToken cancellationToken)
        {
            LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Debug, "Address = {0}, uuid = {1}", address, uuid);

            Guard.ArgumentNotNull(@this, nameof(@this));
            Guard.ArgumentNotNull(address, nameof(address));

            // CheckBluetoothAddress accepts only six colon-separated pairs of uppercase hex
            // digits, so 00:11:22:AA:BB:CC passes while 00:11:22:aa:bb:cc is rejected here with an
            // ArgumentException.
            if (!BluetoothAdapter.CheckBluetoothAddress(address))
            {
                var message =
                    string.Format(CultureInfo.InvariantCulture, "Invalid Bluetooth address specified: '{0}'.",
                        address);
                throw new ArgumentException(message, nameof(address));
            }

            Guard.ArgumentNotNull(uuid, nameof(uuid));

            BluetoothSocket result = null;
            await TaskGroup.Run(async ct =>
                {
                    // Discovery is stopped first because an inquiry in progress slows down
                    // connection attempts on the same adapter.
                    @this.CancelDiscovery();

                    BluetoothDevice device;

                    try
                    {
                        device = @this.GetRemoteDevice(address);
                    }
                    catch (Java.Lang.IllegalArgumentException ex)
                    {
                        // The Java exception is rewrapped so callers only see .NET argument
                        // exceptions, with the platform error kept as the inner exception.
                        throw new ArgumentException("Address is invalid.", nameof(address), ex);
                    }

                    // Secure sockets need an authenticated, encrypted link, which may trigger
                    // pairing; the insecure variant drops that requirement. In both cases the
                    // service record for uuid is looked up through SDP when connecting.
                    if (security == BluetoothSocketSecurity.Secure)
                    {
                        try
                        {
                            result = device.CreateRfcommSocketToServiceRecord(uuid);
                        }
                        catch (Java.IO.IOException ex)
                        {
                            throw new IOException("CreateRfcommSocketToServiceRecord failed", ex);
                        }
                    }
                    else
                    {
                        Guard.Assert(security == BluetoothSocketSecurity.Insecure);

                        try
                        {
                            result = device.CreateInsecureRfcommSocketToServiceRecord(uuid);
                        }
                        catch (Java.IO.IOException ex)
                        {
                            throw new IOException("CreateInsecureRfcommSocketToServiceRecord failed", ex);
                        }
                    }

                    Guard.AssertNotNull(result);

                    LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Debug, "Connecting");

                    // Call into platform layer to cancel.
                    using (ct.Register(() =>
                        {
                            if (!result.IsConnected)
                            {
                                try
                                {
                                    result.Close();
                                    LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Debug, "Connect aborted. Socket closed.");
                                }
                                catch (Java.IO.IOException ex)
                                {
                                    LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Warn, "Close failed: {0}", ex);
                                }
                            }
                        }))
                    {
                        try
                        {
                            await result.ConnectAsync();
                        }
                        catch (Java.IO.IOException ex)
                        {
                            // If the token was cancelled, the IOException came from the
                            // registration closing the socket, so OperationCanceledException is
                            // thrown instead and the wrapped I/O error is not raised.
                            ct.ThrowIfCancellationRequested();

                            try
                            {
                                // On a real connect failure the socket is closed here so it is
                                // released. A failure while closing is only logged, so the
                                // original connect error is still the one thrown.
                                result.Close();
                            }
                            catch (Java.IO.IOException closeEx)
                            {
                                LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Warn, "Close failed: {0}", closeEx);
                            }

                            throw new IOException("ConnectAsync failed", ex);
                        }
                    }

                    LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Debug, "Connected");
                },
                cancellationToken);
            // Here result is non-null and connected, because every failing path in the delegate
            // throws before the run completes.
            return result;
        }

        #endregion
    }
}
