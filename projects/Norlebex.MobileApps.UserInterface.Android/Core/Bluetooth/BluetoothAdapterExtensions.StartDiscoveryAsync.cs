/*
 * Brings the adapter into the discovering state and completes once IsDiscovering reports true.
 * Inside the TaskGroup.Run delegate the outer loop first waits for the adapter to be enabled. It
 * then calls StartDiscovery and waits for either a state-change or a discovery-started broadcast
 * before checking again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core.App;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Java.Lang;

namespace Norlebex.MobileApps.Core.Bluetooth
{
    /// <summary>
    /// Extension methods for BluetoothAdapter class.
    /// </summary>
    public static partial class BluetoothAdapterExtensions
    {
        #region Public Methods

        /// <summary>
        /// Starts a discovery and waits until the adapter is discovering.
        /// </summary>
        /// <param name="this">
        /// The BluetoothAdapter instance.
        /// </param>
        /// <param name="context">
        /// The Context instance.
        /// </param>
        /// <param name="cancellationToken">
        /// The CancellationToken for cancelling the operation.
        /// </param>
        public static async Task StartDiscoveryAsync(this BluetoothAdapter @this, Context context, CancellationToken cancellationToken)
        {
            Guard.ArgumentNotNull(@this, nameof(@this));
            Guard.ArgumentNotNull(context, nameof(context));

            // Through the ?? assignments each waiting task is created at most once per call and
            // then reused by every later iteration, so it stands for the first matching broadcast
            // after its creation.
            Task<Intent> stateChanged = null, discoveryStarted = null;

            // BluetoothAdapter.StartDiscovery blocks because it performs an SDP query.
            await TaskGroup.Run(async ct =>
                {
                    // Both sources are opened before StartDiscovery is called, so a broadcast sent
                    // right after the call is not missed.
                    using (var stateChangedIntentSource = new BroadcastIntentSource(context, BluetoothAdapter.ActionStateChanged, null, false))
                    using (var discoveryStartedIntentSource = new BroadcastIntentSource(context, BluetoothAdapter.ActionDiscoveryStarted, null, false))
                    {
                        while (!@this.IsDiscovering)
                        {
                            ct.ThrowIfCancellationRequested();
                            stateChanged = stateChanged ?? stateChangedIntentSource.WaitForIntentAsync(ct);
                            discoveryStarted = discoveryStarted ?? discoveryStartedIntentSource.WaitForIntentAsync(ct);

                            while (!@this.IsEnabled)
                            {
                                ct.ThrowIfCancellationRequested();
                                stateChanged = stateChanged ?? stateChangedIntentSource.WaitForIntentAsync(ct);
                                await stateChanged;
                            }

                            // When StartDiscovery returns false nothing is awaited, and the loop
                            // checks IsDiscovering and IsEnabled again at once.
                            if (@this.StartDiscovery())
                            {
                                // WhenAny yields whichever wait finished first; the second await
                                // rethrows that task's exception or cancellation instead of
                                // discarding it.
                                await await Task.WhenAny(stateChanged, discoveryStarted);
                            }
                        }
                    }
                },
                cancellationToken);
        }

        #endregion
    }
}
