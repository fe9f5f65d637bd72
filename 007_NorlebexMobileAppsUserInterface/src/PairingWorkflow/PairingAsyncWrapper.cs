using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Model.Services;

namespace Norlebex.MobileApps.UserInterface.PairingWorkflow
{
    /// <summary>
    /// Workflow adapter to easily pair another device with asynchronous workflows
    /// </summary>
    public sealed class PairingAsyncWrapper
    {
        private readonly IPairingService _pairingService;
        private readonly IDeviceInfo _deviceInfo;
        /// <summary>
        /// Completed at most once per instance. Later TrySetResult calls are ignored, so the first
        /// reported outcome stands.
        /// </summary>
        private readonly TaskCompletionSource<bool> _completionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PairingAsyncWrapper"/> class.
        /// </summary>
        /// <param name="pairingService">The pairing service.</param>
        /// <param name="deviceInfo">The device information.</param>
        public PairingAsyncWrapper(IPairingService pairingService, IDeviceInfo deviceInfo)
        {
            this._pairingService = pairingService.ArgumentNotNull("pairingService");
            this._deviceInfo = deviceInfo.ArgumentNotNull("deviceInfo");
        }

        /// <summary>
        /// Performs the asynchronous pairing.
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <returns><c>true</c> if the pairing was successful, otherwise <c>false</c></returns>
        public async Task<bool> PairAsync(CancellationToken token)
        {
            // Subscribe before starting, so a state change raised while the start command runs is
            // not missed.
            _pairingService.Settings.PropertyChanged += this.OnPairingSettingsChanged;
            // If the token is already canceled, OnCanceled runs here, before the start command.
            // Cancellation only asks the service to cancel. The await ends only when a state other
            // than Pairing arrives for this device.
            token.Register(this.OnCanceled); // Cancel existing pairing process.

            try
            {
                _pairingService.StartPairingCommand.Execute(_deviceInfo);
                return await this._completionSource.Task;
            }
            finally
            {
                // Runs even if Execute throws, so the service's settings stop calling into this
                // wrapper.
                _pairingService.Settings.PropertyChanged -= this.OnPairingSettingsChanged;
            }
        }

        /// <summary>
        /// Called when [pairing settings changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPairingSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the request table matter.
            if (e.PropertyName != "ActivePairingRequests")
            {
                return;
            }

            if (!_pairingService.Settings.ActivePairingRequests.ContainsKey(this._deviceInfo))
            {
                // the active pairings may contain more than our pairing event
                // therefore ignore events where we are not contained in the list
                return;
            }

            switch (_pairingService.Settings.ActivePairingRequests[this._deviceInfo])
            {
                // Still in progress, so the task stays pending.
                case PairingState.Pairing:
                    // ignore
                    return;
                case PairingState.Success:
                    this._completionSource.TrySetResult(true);
                    break;
                // Any state other than Pairing or Success counts as failure.
                default:
                    this._completionSource.TrySetResult(false);
                    break;
            }
        }

        /// <summary>
        /// Callback invoked when an asynchronous pairing was canceled.
        /// </summary>
        private void OnCanceled()
        {
            this._pairingService.CancelPairingCommand.Execute(_deviceInfo);
        }
    }
}
