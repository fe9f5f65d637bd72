using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Extension methods for BluetoothAdapter class.
    /// </summary>
    public static partial class BluetoothAdapterExtensions
    {
        #region Public Methods

        /// <summary>
        /// Sets the name of the BluetoothAdapter asynchronously. Waits for the completion
        /// of the operation. The operation only completes when the platform has applied the
        /// name. Beware that platform Bluetooth names can only have a certain length after
        /// which the name is truncated.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="name">
        /// The name to set. Beware that platform Bluetooth names can only have a certain length
        /// after which the name is truncated.
        /// </param>
        /// <param name="context">The context instance.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public static async Task SetNameAsync(this BluetoothAdapter @this, string name, Context context, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(@this, nameof(@this));
            Guard.ArgumentNotNull(name, nameof(name));
            Guard.ArgumentNotNull(context, nameof(context));

            // The name is read back and compared before every attempt, so a refused name makes
            // this loop retry with no limit. Only cancellation ends it early.
            while (@this.Name != name)
            {
                await TaskGroup.Run(
                        async ct =>
                        {
                            // The state source is registered before IsEnabled is checked, so a
                            // state change in between is not lost.
                            using (var stateChangedIntentSource = new BroadcastIntentSource(context, BluetoothAdapter.ActionStateChanged, null, false))
                            {
                                Task<Intent> stateChanged = null;
                                while (!@this.IsEnabled)
                                {
                                    ct.ThrowIfCancellationRequested();
                                    // The same pending wait is reused until it completes, so
                                    // repeated checks do not stack new waits.
                                    stateChanged = stateChanged ?? stateChangedIntentSource.WaitForIntentAsync(ct);
                                    await stateChanged;
                                }
                            }
                        },
                        cancellationToken);

                // SetName is only tried once the adapter is enabled; a false result is logged and
                // the outer loop tries again.
                using (var nameChangedIntentSource = new BroadcastIntentSource(context, BluetoothAdapter.ActionLocalNameChanged, null, false))
                {
                    var result = @this.SetName(name);
                    if (!result)
                    {
                        LogService.Log(typeof (BluetoothAdapterExtensions), LogSeverity.Warn,
                            "Could not set friendly Bluetooth name.");
                    }
                    else
                    {
                        // The platform applies the name asynchronously and may truncate it, so the
                        // change notification is awaited and the name is not compared again.
                        await nameChangedIntentSource.WaitForIntentAsync(cancellationToken);
                        return;
                    }
                }
            }
        }

        #endregion
    }
}
