using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core.Content;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Extension methods for BluetoothAdapter class.
    /// </summary>
    public static partial class BluetoothAdapterExtensions
    {
        #region Public Methods

        /// <summary>
        /// Requests Bluetooth discoverability asynchronously. The request will wait until the user
        /// either confirms or rejects the request. The task will complete in case the request
        /// is either accepted or rejected. In both cases this does not necessarily imply that
        /// discoverability is already set on the adapter, or that it will be successfully set by the
        /// confirmation of the user.
        /// </summary>
        /// <param name="this">The Bluetooth Adapter.</param>
        /// <param name="context">The context. Must be an Activity context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public static async Task RequestDiscoverabilityAsync(this BluetoothAdapter @this, Context context, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(@this, nameof(@this));
            Guard.ArgumentNotNull(context, nameof(context));

            // The receiver is registered before the activity starts, so the result broadcast
            // cannot arrive before anyone is listening.
            using (var intentSource = new BroadcastIntentSource(context,
                    ActionRequestDiscoverabilityCallback, null, true))
            {
                // Cancellation is checked before any UI is shown, so a token that is already
                // cancelled never opens the dialog.
                cancellationToken.ThrowIfCancellationRequested();

                var discoverableIntent = new Intent(BluetoothAdapter.ActionRequestDiscoverable);
                // A duration of 0 is sent as the discoverable duration extra.
                discoverableIntent.PutExtra(BluetoothAdapter.ExtraDiscoverableDuration, 0);

                // Create an intent for the Activity ResultNotifyingActivity post its result
                // back to the application itself.
                var discoveryRequestIntent = new Intent(context, typeof (ResultNotifyingActivity));
                // NewTask is needed when the context is not an Activity, since StartActivity from
                // a non-Activity context requires it.
                discoveryRequestIntent.AddFlags(ActivityFlags.NewTask);
                discoveryRequestIntent.PutExtra(ResultNotifyingActivity.ExtraIntent, discoverableIntent);
                discoveryRequestIntent.PutExtra(ResultNotifyingActivity.ExtraCallbackAction,
                    ActionRequestDiscoverabilityCallback);

                // Start the Activity meant to show the UI for the Bluetooth discoverability
                // request.
                context.StartActivity(discoveryRequestIntent);

                // Wait until the ResultNotifyingActivity sends the result as a local broadcast.
                var intent = await intentSource.WaitForIntentAsync(cancellationToken);

                // If the result code extra is missing, it defaults to Canceled and is treated as a
                // refusal.
                var resultCode = intent.GetIntExtra(ResultNotifyingActivity.ExtraResultCode,
                    (int) Result.Canceled);
                // Only a cancelled result throws; any other code completes the task, which does
                // not mean the adapter is already discoverable.
                if (resultCode == (int) Result.Canceled)
                {
                    throw new IOException("Discoverability request declined, or error occurred.");
                }
            }
        }

        #endregion
    }
}
