using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Java.IO;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Provides extension methods for <see cref="BluetoothServerSocket"/>.
    /// </summary>
    public static class BluetoothServerSocketExtensions
    {
        /// <summary>
        /// Provides an interface for <c>Android.Bluetooth.BluetoothServerSocket.Accept</c> that can be used within async methods.
        /// </summary>
        /// <param name="this">The <see cref="BluetoothServerSocket"/> instance this method is called on.</param>
        /// <param name="cancellationToken">Used to cancel this operation.</param>
        /// <returns>The Task returned by this method.</returns>
        public static async Task<BluetoothSocket> AcceptAsync(this BluetoothServerSocket @this, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(@this, "this");
            cancellationToken.ThrowIfCancellationRequested();

            // Closing the server socket is what makes a blocked Accept return, so cancellation
            // works through Close rather than through the awaited task.
            System.Action onCancel = () =>
            {
                try
                {
                    @this.Close();
                    LogService.Log(typeof(BluetoothServerSocketExtensions), LogSeverity.Info, "Accept aborted. Server socket closed.");
                }
                catch (IOException ex)
                {
                    // A failed Close is only logged, so a cancellation callback never throws into
                    // the code that cancelled the token.
                    LogService.Log(typeof(BluetoothServerSocketExtensions), LogSeverity.Warning, "Close failed: {0}", ex);
                }
            };

            // Disposing the registration once Accept finishes stops a later cancellation from
            // closing a socket that is still in use.
            using (cancellationToken.Register(onCancel))
            {
                return await @this.AcceptAsync().ConfigureAwait(false);
            }
        }
    }
}
