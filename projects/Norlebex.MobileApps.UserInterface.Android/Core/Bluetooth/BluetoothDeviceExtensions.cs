using Android.Bluetooth;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Provides extension methods for <see cref="BluetoothDevice"/>.
    /// </summary>
    public static class BluetoothDeviceExtensions
    {
        /// <summary>
        /// Pair with another device, if not already paired.
        /// </summary>
        /// <param name="bluetoothDevice">The BluetoothDevice to bond.</param>
        public static bool CreateBond(this BluetoothDevice bluetoothDevice)
        {
            // A SecurityException thrown by the platform call is caught here, so callers only ever
            // see a false result, never this exception.
            try
            {
                return bluetoothDevice.CreateBond();
            }
            catch (Java.Lang.SecurityException ex)
            {
                LogService.Log(
                    bluetoothDevice,
                    LogSeverity.Error,
                    "Detected unexpected exception from CreateBond '{0}'.",
                    ex);

                // False covers both a refused request and a failed bond attempt, so callers cannot
                // tell them apart.
                return false;
            }
        }
    }
}
