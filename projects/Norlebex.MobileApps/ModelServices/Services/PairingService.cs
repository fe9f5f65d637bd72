/*
 * Drives accessory discovery and pairing through four commands and publishes the results as a
 * PairingSettings snapshot. Starting discovery also starts a timeout wait. If the timeout passes
 * with no device found, discovery stops and DiscoveryTimeoutExceeded fires. Pairing a device runs
 * PairAsync under that device's own cancellation source and records InProgress and then a final
 * state in the request map. After each change the snapshot is refreshed, SettingsUpdated is
 * raised, and all four commands re-evaluate CanExecute. The commands' availability therefore
 * follows _isDiscovering and the set of running pairings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Services;
using Norlebex.MobileApps.ModelServices.Configuration;
using Norlebex.MobileApps.ModelServices.Connectivity;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public sealed class PairingService : IPairingService
    {
        private readonly IDiscovery _discovery;
        private readonly IDeviceConnection _deviceConnection;
        private readonly IDeviceInfoFactory _deviceInfoFactory;
        private readonly IPairingConfiguration _pairingConfiguration;
        private readonly PairingSettings _settings = new PairingSettings();
        /// <summary>
        /// Last known state per device, kept after pairing ends so the final result stays in the
        /// snapshot; entries are only added or overwritten, never removed.
        /// </summary>
        private readonly Dictionary<IDeviceInfo, PairingState> _pairingRequests = new Dictionary<IDeviceInfo, PairingState>();
        /// <summary>
        /// Holds a source only while that device's pairing runs; its presence blocks a second pair
        /// and enables cancel for that device.
        /// </summary>
        private readonly Dictionary<IDeviceInfo, CancellationTokenSource> _pairingCancellations = new Dictionary<IDeviceInfo, CancellationTokenSource>();
        private readonly ICommand _startDiscoveryCommand;
        private readonly ICommand _stopDiscoveryCommand;
        private readonly ICommand<IDeviceInfo> _pairCommand;
        private readonly ICommand<IDeviceInfo> _cancelPairingCommand;
        /// <summary>
        /// Source of the pending timeout wait; StopDiscovery cancels and clears it, and the wait
        /// compares against it to tell whether it is stale.
        /// </summary>
        private CancellationTokenSource _discoveryTimeoutCancellation;
        private bool _isDiscovering;

        public PairingService(IDiscovery discovery, IDeviceConnection deviceConnection, IDeviceInfoFactory deviceInfoFactory, IPairingConfiguration pairingConfiguration)
        {
            _discovery = Guard.ArgumentNotNull(discovery, "discovery");
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, "deviceConnection");
            _deviceInfoFactory = Guard.ArgumentNotNull(deviceInfoFactory, "deviceInfoFactory");
            _pairingConfiguration = Guard.ArgumentNotNull(pairingConfiguration, "pairingConfiguration");

            _startDiscoveryCommand = new Command(StartDiscoveryCommandExecute, StartDiscoveryCommandCanExecute);
            _stopDiscoveryCommand = new Command(StopDiscoveryCommandExecute, StopDiscoveryCommandCanExecute);
            _pairCommand = new Command<IDeviceInfo>(PairCommandExecute, PairCommandCanExecute);
            _cancelPairingCommand = new Command<IDeviceInfo>(CancelPairingCommandExecute, CancelPairingCommandCanExecute);

            _discovery.DiscoveredDevicesChanged += OnDiscoveredDevicesChanged;

            // Publishes the first snapshot: not discovering, an empty device list, and IsValid
            // true.
            UpdateSettings();
        }

        public IPairingSettings Settings
        {
            get { return _settings; }
        }

        public event EventHandler SettingsUpdated;

        public event EventHandler DiscoveryTimeoutExceeded;

        public ICommand StartDiscoveryCommand
        {
            get { return _startDiscoveryCommand; }
        }

        public ICommand StopDiscoveryCommand
        {
            get { return _stopDiscoveryCommand; }
        }

        public ICommand<IDeviceInfo> PairCommand
        {
            get { return _pairCommand; }
        }

        public ICommand<IDeviceInfo> CancelPairingCommand
        {
            get { return _cancelPairingCommand; }
        }

        private bool StartDiscoveryCommandCanExecute(object parameter)
        {
            return !_isDiscovering;
        }

        /// <summary>
        /// The flag is set before UpdateSettings so the snapshot already lists the source's
        /// devices, and CanExecute is raised last so Start disables and Stop enables.
        /// </summary>
        private void StartDiscoveryCommandExecute(object parameter)
        {
            _discovery.Start();
            _isDiscovering = true;
            // Being async void, this returns at its first await; the timeout runs on in the
            // background.
            WaitForDiscoveryTimeout();
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private bool StopDiscoveryCommandCanExecute(object parameter)
        {
            return _isDiscovering;
        }

        private void StopDiscoveryCommandExecute(object parameter)
        {
            StopDiscovery();
        }

        /// <summary>
        /// Needs an internal device info for its descriptor, no pairing already running for that
        /// device, and a connection that reports it can connect to that descriptor.
        /// </summary>
        private bool PairCommandCanExecute(IDeviceInfo deviceInfo)
        {
            var internalDeviceInfo = deviceInfo as IDeviceInfoInternal;
            return internalDeviceInfo != null &&
                   !_pairingCancellations.ContainsKey(deviceInfo) &&
                   _deviceConnection.CanConnect(internalDeviceInfo.Descriptor);
        }

        /// <summary>
        /// The source is registered and InProgress published before the first await, so CanExecute
        /// sees the running pairing at once.
        /// </summary>
        private async void PairCommandExecute(IDeviceInfo deviceInfo)
        {
            var cancellation = new CancellationTokenSource();
            _pairingCancellations[deviceInfo] = cancellation;
            UpdatePairingState(deviceInfo, PairingState.InProgress);

            PairingState pairingState;
            try
            {
                var paired = await _discovery.PairAsync(((IDeviceInfoInternal)deviceInfo).Descriptor, cancellation.Token);
                // A cancel request wins even if PairAsync returned. For example, paired true with
                // cancel requested gives Cancelled, and paired false with no cancel gives Failed.
                pairingState = cancellation.IsCancellationRequested ? PairingState.Cancelled : (paired ? PairingState.Successful : PairingState.Failed);
            }
            catch (OperationCanceledException)
            {
                pairingState = PairingState.Cancelled;
            }
            catch (DiscoveryException e)
            {
                LogService.Log(this, LogSeverity.Warning, "Pairing failed: {0}", e);
                pairingState = PairingState.Failed;
            }

            // Cleanup runs before the final update, so that update's CanExecute pass re-enables
            // Pair and disables Cancel for this device.
            _pairingCancellations.Remove(deviceInfo);
            cancellation.Dispose();
            UpdatePairingState(deviceInfo, pairingState);
        }

        private bool CancelPairingCommandCanExecute(IDeviceInfo deviceInfo)
        {
            return deviceInfo != null && _pairingCancellations.ContainsKey(deviceInfo);
        }

        private void CancelPairingCommandExecute(IDeviceInfo deviceInfo)
        {
            // Only requests cancellation; PairCommandExecute records Cancelled and removes the
            // source.
            _pairingCancellations[deviceInfo].Cancel();
        }

        private async void WaitForDiscoveryTimeout()
        {
            // A per-call source lets StopDiscovery abort this wait; a cancelled wait ends without
            // any effect.
            var cancellation = new CancellationTokenSource();
            _discoveryTimeoutCancellation = cancellation;
            try
            {
                await Task.Delay(_pairingConfiguration.AccessoryDiscoveryTimeout, cancellation.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // Skips when a newer wait has replaced this one or when devices were found; discovery
            // then runs until stopped by command.
            if (_discoveryTimeoutCancellation != cancellation || _settings.DiscoveredDevices.Any())
            {
                return;
            }

            StopDiscovery();
            DiscoveryTimeoutExceeded.Notify(this, EventArgs.Empty);
        }

        private void StopDiscovery()
        {
            // Cancelling the pending wait first keeps an old timeout from stopping a later
            // discovery.
            if (_discoveryTimeoutCancellation != null)
            {
                _discoveryTimeoutCancellation.Cancel();
                _discoveryTimeoutCancellation = null;
            }

            _discovery.Stop();
            _isDiscovering = false;
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void OnDiscoveredDevicesChanged(object sender, EventArgs e)
        {
            // Device changes reach the snapshot only while discovering, because UpdateSettings
            // ignores the source list otherwise.
            UpdateSettings();
            RaiseCanExecuteChanged();
        }

        private void UpdatePairingState(IDeviceInfo deviceInfo, PairingState pairingState)
        {
            // Overwrites the device's earlier state and publishes the whole map; SettingsUpdated
            // fires here even if the state is unchanged.
            _pairingRequests[deviceInfo] = pairingState;
            _settings.UpdateActivePairingRequests(_pairingRequests);
            SettingsUpdated.Notify(this, EventArgs.Empty);
            RaiseCanExecuteChanged();
        }

        private void UpdateSettings()
        {
            // When not discovering the list is empty, so stopping clears found devices from the
            // snapshot; while discovering, the factory is called for every device on each update.
            var discoveredDevices = _isDiscovering
                ? _discovery.DiscoveredDevices.Select(d => (IDeviceInfo)_deviceInfoFactory.CreateDeviceInfo(d)).ToArray()
                : new IDeviceInfo[0];

            // IsValid is always passed as true; SettingsUpdated fires only when Update reports a
            // change.
            if (_settings.Update(true, discoveredDevices, _isDiscovering))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void RaiseCanExecuteChanged()
        {
            // Re-queries all four commands, since their CanExecute checks read state that several
            // methods change.
            StartDiscoveryCommand.RaiseCanExecuteChanged();
            StopDiscoveryCommand.RaiseCanExecuteChanged();
            PairCommand.RaiseCanExecuteChanged();
            CancelPairingCommand.RaiseCanExecuteChanged();
        }
    }
}
