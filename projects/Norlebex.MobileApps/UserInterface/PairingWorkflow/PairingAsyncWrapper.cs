/*
 * Turns the pairing service's property-change notifications into one awaitable result for the
 * device given at construction. PairAsync subscribes, runs the pair command and awaits a
 * completion source. OnPairingSettingsChanged sets that source once this device's entry leaves the
 * Requested state: true for Paired, false for any other state. Cancelling the token only asks the
 * service to cancel pairing; the wait ends when the resulting state change arrives.
 */
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Services;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Wraps the core events for pairing into the Task Async Pattern
    /// </summary>
    public sealed class PairingAsyncWrapper
    {
        private readonly IPairingService _pairingService;
        private readonly IDeviceInfo _deviceInfo;

        /// <summary>
        /// Created once per wrapper, so after it is set, a later PairAsync on the same instance
        /// awaits an already finished task and returns the first result.
        /// </summary>
        private readonly TaskCompletionSource<bool> _completionSource = new TaskCompletionSource<bool>();

        public PairingAsyncWrapper(IPairingService pairingService, IDeviceInfo deviceInfo)
        {
            _pairingService = Guard.ArgumentNotNull(pairingService, "pairingService");
            _deviceInfo = Guard.ArgumentNotNull(deviceInfo, "deviceInfo");
        }

        public async Task<bool> PairAsync(CancellationToken token)
        {
            bool completedSuccessfully;
            PropertyChangedEventHandler pairingSettingsChangedHandler = OnPairingSettingsChanged;

            // The registration is disposed when PairAsync returns, so cancelling the token after
            // that sends no cancel request.
            using (token.Register(OnCancelled))
            {
                _pairingService.Settings.PropertyChanged += pairingSettingsChangedHandler;
                _pairingService.PairCommand.Execute(_deviceInfo);

                completedSuccessfully = await _completionSource.Task;

                // Unsubscribes only after a result arrives, so the handler stays attached for the
                // whole wait.
                _pairingService.Settings.PropertyChanged -= pairingSettingsChangedHandler;
                
                return completedSuccessfully;
            }
        }

        private void OnPairingSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "ActivePairingRequests")
            {
                return;
            }

            // Changes while this device has no entry in ActivePairingRequests are ignored and the
            // wait continues.
            if (!_pairingService.Settings.ActivePairingRequests.ContainsKey(_deviceInfo))
            {
                return;
            }

            switch (_pairingService.Settings.ActivePairingRequests[_deviceInfo])
            {
                // Requested is an interim state and does not complete the task.
                case PairingState.Requested:
                    return;
                case PairingState.Paired:
                    _completionSource.TrySetResult(true);
                    break;
                default:
                    _completionSource.TrySetResult(false);
                    break;
            }
        }

        /// <summary>
        /// Does not complete the task itself; cancellation becomes a false result only if the
        /// service then reports a non-Requested, non-Paired state for this device.
        /// </summary>
        private void OnCancelled()
        {
            _pairingService.CancelPairingCommand.Execute(_deviceInfo);
        }

    }
}
