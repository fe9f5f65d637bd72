/*
 * Keeps one accessory connected in the background. Start records the device descriptor and starts
 * a loop. The loop opens a WAP connection, checks the accessory's API version and its RcApp blob,
 * and then waits for the link to drop before opening it again. The loop ends when a check fails or
 * its cancellation token is cancelled, and then ConnectionState and WapLinkPlusMaster are reset.
 * Calls to the connection factory and to the version, blob, fitting, validation and storage
 * providers go through the main-thread dispatcher; the product-info lookup does not. Callers see
 * the outcome through property changes and through the ConnectionMade and ConnectionFailed events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryValidation;
using Norlebex.MobileApps.CommunicationProvider.Accessory.AccessoryVersion;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Accessory.RcAppBlob;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ProductCatalog;
using Norlebex.MobileApps.ProductCatalog.StreamerManagement;
using Norlebex.MobileApps.WapLinkPlus;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity
{
    public sealed class MaintainConnectionBackgroundTask : IMaintainConnectionBackgroundTask, INotifyPropertyChanged
    {
        private readonly IStreamerProductInfoProvider _streamerProductInfoProvider;
        private readonly IWapConnectionFactory _wapConnectionFactory;
        private readonly IRcAppBlobProvider _rcAppBlobProvider;
        private readonly IFittingProviderInternal _fittingProvider;
        private readonly IDeviceDescriptorStorage _deviceDescriptorStorage;
        /// <summary>
        /// Holds the enum's default value until the loop assigns Disconnected, Connected or
        /// Reconnecting.
        /// </summary>
        private DeviceConnectionState _deviceConnectionState;
        /// <summary>
        /// Set only after a connection passes validation, and set back to null before each new
        /// attempt and when the loop ends.
        /// </summary>
        private IWapLinkPlusMaster _wapLinkPlusMaster;
        private readonly BackgroundTask _backgroundTask;
        private readonly IMainThreadDispatcher _dispatcher;
        /// <summary>
        /// Assigned by Start and read by the loop for the device's address (to open the connection)
        /// and its name (to look up the supported version).
        /// </summary>
        private IAccessoryDeviceDescriptor _accessoryDeviceDescriptor;
        private readonly IVersionProvider _versionProvider;
        private IAccessoryValidationProvider _accessoryValidationProvider;

        public MaintainConnectionBackgroundTask(
            IWapConnectionFactory wapConnectionFactory,
            IFittingProviderInternal fittingProvider,
            IRcAppBlobProvider rcAppBlobProvider,
            IDeviceDescriptorStorage deviceDescriptorStorage,
            IMainThreadDispatcher dispatcher,
            IStreamerProductInfoProvider streamerProductInfoProvider,
            IVersionProvider versionProvider,
            IAccessoryValidationProvider accessoryValidationProvider)
        {
            _wapConnectionFactory = Guard.ArgumentNotNull(wapConnectionFactory, "wapConnectionFactory");
            _fittingProvider = Guard.ArgumentNotNull(fittingProvider, "fittingProvider");
            _rcAppBlobProvider = Guard.ArgumentNotNull(rcAppBlobProvider, "rcAppBlobProvider");
            _deviceDescriptorStorage = Guard.ArgumentNotNull(deviceDescriptorStorage, "deviceDescriptorStorage");
            _dispatcher = Guard.ArgumentNotNull(dispatcher, "dispatcher");
            _streamerProductInfoProvider = Guard.ArgumentNotNull(streamerProductInfoProvider, "streamerProductInfoProvider");
            _versionProvider = Guard.ArgumentNotNull(versionProvider, "versionProvider");
            _accessoryValidationProvider = Guard.ArgumentNotNull(accessoryValidationProvider, "accessoryValidationProvider");
            // The background task runs MaintainConnectionAsync and supplies the cancellation token
            // that the whole connection loop observes.
            _backgroundTask = new BackgroundTask(MaintainConnectionAsync);
        }

        public DeviceConnectionState ConnectionState
        {
            get { return _deviceConnectionState; }
            // Assigned from the loop; ChangeAndNotify raises PropertyChanged with this instance as
            // sender.
            private set { PropertyChanged.ChangeAndNotify(ref _deviceConnectionState, value, this); }
        }

        public IWapLinkPlusMaster WapLinkPlusMaster
        {
            get { return _wapLinkPlusMaster; }
            private set { PropertyChanged.ChangeAndNotify(ref _wapLinkPlusMaster, value, this); }
        }

        public void Start(IAccessoryDeviceDescriptor device)
        {
            // Assigned before the task starts, so the first connection attempt already has a
            // device to use.
            _accessoryDeviceDescriptor = device;
            _backgroundTask.Start();
        }

        public void Stop()
        {
            _backgroundTask.Stop();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionMade;

        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Norlebex.Rule", "S1182:PlatformCode")]
        [SuppressMessage("Norlebex.Rule", "S1943:PlatformLinqToObject")]
        private async Task MaintainConnectionAsync(CancellationToken cancellationToken)
        {
            try
            {
                // Re-opens the connection after the link reports Disconnected, until Stop cancels
                // or a validation fails.
                while (await MaintainOneConnectionAsync(cancellationToken))
                {
                    // ConnectionState stays Reconnecting while the next attempt runs; only the
                    // stale link object is withdrawn here.
                    WapLinkPlusMaster = null;
                }
            }
            finally
            {
                // Runs on every exit: a failed validation, a cancellation exception from a delay
                // or an awaited disconnect, or any other exception.
                ConnectionState = DeviceConnectionState.Disconnected;
                WapLinkPlusMaster = null;
            }
        }

        /// <summary>
        /// Returns true when the link was lost and the connection is to be opened again.
        /// </summary>
        private async Task<bool> MaintainOneConnectionAsync(CancellationToken cancellationToken)
        {
            // The connection is opened on the main thread through the dispatcher, and this method
            // goes on there. The finally block disposes it however the task ends: after a
            // disconnect, after a failed validation, or on an exception. It is disposed on a pool
            // thread and not awaited: closing waits for the link's reader, whose disconnect
            // notification waits for the main thread, and the task's state changes at once.
            var connection = await TryOpenConnectionAsync(cancellationToken);
            // A null connection means the open failed or timed out. Cancellation by the outer
            // token is thrown out of TryOpenConnectionAsync instead of arriving here.
            if (connection == null)
            {
                // If the token is cancelled during this pause, Task.Delay throws, and the loop
                // ends through MaintainConnectionAsync's finally block.
                await Task.Delay(ConnectionParameters.DelayAfterConnectionFailure, cancellationToken);
                return true;
            }

            try
            {
                // RunContinuationsAsynchronously keeps the code after the await from running
                // inline inside the Disconnected event or the cancellation callback.
                var disconnected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                // The handler is attached before validation, so a drop during validation still
                // completes the task, and the later await returns at once. TrySetResult ignores
                // repeated events.
                connection.Disconnected += (o, e) => disconnected.TrySetResult(true);
                // On cancellation the await below throws TaskCanceledException, which skips the
                // Reconnecting state and the removal of the stored device.
                cancellationToken.Register(() => disconnected.TrySetCanceled());
                // A false result means ConnectionFailed has already been raised, or that the whole
                // check was abandoned on an exception.
                if (await UpdateAndValidateBlob(connection))
                {
                    WapLinkPlusMaster = connection.WapLinkPlusMaster;
                    ConnectionState = DeviceConnectionState.Connected;
                    // Raised only after the link object and the Connected state are published, so
                    // handlers can read both.
                    ConnectionMade.Notify(this, new EventArgs<IDeviceDescriptor>(_accessoryDeviceDescriptor));
                    _dispatcher.Invoke(() => _deviceDescriptorStorage.PersistPreviouslyConnectedDevice(_accessoryDeviceDescriptor));
                    // Completes when the link reports Disconnected. It faults with cancellation
                    // when the token is cancelled.
                    await disconnected.Task;
                    ConnectionState = DeviceConnectionState.Reconnecting;
                    // Unlike cancellation, a lost link removes the device from storage before the
                    // next open attempt.
                    _dispatcher.Invoke(() => _deviceDescriptorStorage.RemovePreviouslyConnectedDevice(_accessoryDeviceDescriptor));
                    return true;
                }
            }
            finally
            {
                Task.Run(connection.Dispose);
            }

            // Reached only after a failed validation. Returning false ends the loop, so there is
            // no retry.
            return false;
        }

        /// <summary>
        /// An attempt that fails or takes longer than the reconnection timeout gives null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private async Task<IWapConnection> TryOpenConnectionAsync(CancellationToken cancellationToken)
        {
            using (var attempt = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                // The attempt token cancels after ReconnectionTimeout or as soon as the outer
                // token does. The using block limits it to this one open call.
                attempt.CancelAfter(ConnectionParameters.ReconnectionTimeout);
                try
                {
                    return await _dispatcher.InvokeAsync(async () => await _wapConnectionFactory.OpenConnection(_accessoryDeviceDescriptor.Address, attempt.Token));
                }
                catch (Exception ex) when (!cancellationToken.IsCancellationRequested)
                {
                    // The filter lets exceptions pass when the outer token is cancelled, so Stop
                    // propagates as cancellation. A timeout cancels only the attempt token, so it
                    // is caught here and returns null like any other failure.
                    LogService.Log(this, LogSeverity.Warn, "Opening the connection failed: {0}", ex.Message);
                    return null;
                }
            }
        }

        private bool IsAccessoryVersionNewerThanSupportedVersion(AccessoryVersionInfo accessoryVersionInfo, AccessoryVersionInfo supportedVersionInfo)
        {
            // Both sides must support versioning. For example, an accessory version of 3 against a
            // supported version of 2 gives true. A pair where either side lacks versioning gives
            // false and is accepted.
            return accessoryVersionInfo.SupportsVersioning && supportedVersionInfo.SupportsVersioning && accessoryVersionInfo.Version > supportedVersionInfo.Version;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Norlebex.Rule", "S1182:PlatformCode")]
        [SuppressMessage("Norlebex.Rule", "S1951:NoDeprecatedMethods")]
        [SuppressMessage("Norlebex.Rule", "S1188:TryCatchStructure")]
        private async Task<bool> UpdateAndValidateBlob(IWapConnection connection)
        {
            // On any exception the result is taken from the catch blocks, each of which raises
            // ConnectionFailed and returns false.
            var result = false;
            try
            {
                // Each check returns early on failure, so one connection attempt raises at most
                // one ConnectionFailed.
                result = await ValidateAccessoryVersionAsync(connection);
                if (!result)
                {
                    return false;
                }
                var guidResult = await TryGetRcAppBlobGuidAsync(connection);
                // Result is true at this point, so it takes the value of ValidateGuid.
                result &= ValidateGuid(guidResult);
                if (!result)
                {
                    return false;
                }
                var guid = guidResult.Data;
                // When the stored data is current, the blob download, the support check and the
                // update are all skipped.
                if (result && IsFittingDataUpToDate(guid))
                {
                    return true;
                }
                // Reached when the stored fitting data is not current. A failed blob result clears
                // the stored fitting data before false is returned.
                var blobResult = await TryGetBlobAsync(connection, guid);
                result &= ValidateBlob(blobResult);
                if (!result)
                {
                    return false;
                }
                // Asked only for a freshly downloaded blob. A rejection leaves the stored fitting
                // data unchanged.
                if (!IsAccessorySupported(blobResult.Data))
                {
                    NotifyConnectionFailed(ConnectionFailure.AccessoryNotSupported, "Accessory not supported.");
                    return false;
                }                 
                // TryUpdateBlob rethrows any failure, so an update error becomes
                // ConnectionFailure.Other through the general catch.
                TryUpdateBlob(blobResult.Data);
                return true;
            }
            catch (ProtocolNotAvailableException ex)
            {
                // Can come from the GUID or blob request, which log the exception and rethrow it.
                NotifyConnectionFailed(ConnectionFailure.ApplicationUpgradeRequired, ex.ToString());
                return false;
            }
            catch (Exception ex)
            {
                // Also catches ArgumentOutOfRangeException from the RcAppBlobFailure mapping and
                // exceptions rethrown by the Try methods, and reports them as Other.
                NotifyConnectionFailed(ConnectionFailure.Other, ex.ToString());
                return false;
            }
        }

        private bool IsAccessorySupported(RcAppBlobContainer rcAppBlobContainer)
        {
            // Evaluated on the main thread. A false result stops the blob from being stored.
            return _dispatcher.Invoke(() => _accessoryValidationProvider.IsAccessorySupported(rcAppBlobContainer));
        }

        [SuppressMessage("Norlebex.Rule", "S1182:PlatformCode")]
        private async Task<bool> ValidateAccessoryVersionAsync(IWapConnection connection)
        {
            // The version request is started through the dispatcher and then awaited.
            var accessoryVersionInfo = await _dispatcher.InvokeAsync(() => _versionProvider.GetApiVersionAsync(connection));
            // Read directly rather than through the dispatcher. The supported version is chosen by
            // the descriptor's name.
            var supportedVersionInfo = _streamerProductInfoProvider.RetrieveStreamerProductInfoByName(_accessoryDeviceDescriptor.Name).SupportedVersionInfo;
            if (IsAccessoryVersionNewerThanSupportedVersion(accessoryVersionInfo, supportedVersionInfo))
            {
                LogService.Log(this, LogSeverity.Warn, "Accessory version is too new.  Accessory version: {0}, supported version: {1}", accessoryVersionInfo.Version, supportedVersionInfo.Version);
                NotifyConnectionFailed(ConnectionFailure.ApplicationUpgradeRequired, "Accessory version is too new.");
                return false;
            }
            return true;
        }

        [SuppressMessage("Norlebex.Rule", "S1182:PlatformCode")]
        [SuppressMessage("Microsoft.Design", "CA1062")]
        [SuppressMessage("Norlebex.Rule", "S2727:Logcheck")]
        private async Task<IRcAppBlobResult<Guid>> TryGetRcAppBlobGuidAsync(IWapConnection connection)
        {
            try
            {
                // Both catch clauses only log and rethrow, so UpdateAndValidateBlob picks the
                // ConnectionFailure.
                return await _dispatcher.InvokeAsync(() => _rcAppBlobProvider.GetRcAppBlobGuidAsync(connection));
            }
            catch (ProtocolNotAvailableException)
            {
                LogService.Log(this, LogSeverity.Fatal, "Streamer protocol is not available.");
                throw;
            }
            catch (RcAppBlobException)
            {
                LogService.Log(this, LogSeverity.Fatal, "Failed to get RcApp blob GUID.");
                throw;
            }
        }

        private bool ValidateGuid(IRcAppBlobResult<Guid> guidResult)
        {
            // On failure, the result's RcAppBlobFailure and Description are passed on through the
            // mapping overload.
            if (guidResult.WasSuccessful)
            {
                return true;
            }
            LogService.Log(this, LogSeverity.Warn, "Unable to retrieve RcAppBlob Guid.");
            NotifyConnectionFailed(guidResult.RcAppBlobFailure, guidResult.Description);
            return false;
        }

        private bool IsFittingDataUpToDate(Guid guid)
        {
            // The inverse of ShouldFittingDataBeUpdated, queried on the main thread.
            if (_dispatcher.Invoke(() => _fittingProvider.ShouldFittingDataBeUpdated(guid)))
            {
                return false;
            }
            LogService.Log(this, LogSeverity.Warn, "RcAppBlob is up to date.  Using stored fitting data.");
            return true;
        }

        [SuppressMessage("Norlebex.Rule", "S1182:PlatformCode")]
        [SuppressMessage("Microsoft.Design", "CA1062")]
        [SuppressMessage("Norlebex.Rule", "S2727:Logcheck")]
        private async Task<IRcAppBlobResult<RcAppBlobContainer>> TryGetBlobAsync(IWapConnection connection, Guid guid)
        {
            try
            {
                // The three catch clauses log and rethrow. A rethrown ArgumentOutOfRangeException
                // reaches the general catch and is reported as Other.
                return await _dispatcher.InvokeAsync(() => _rcAppBlobProvider.GetRcAppBlobAsync(connection, guid));
            }
            catch (ProtocolNotAvailableException)
            {
                LogService.Log(this, LogSeverity.Fatal, "Streamer protocol is not available.");
                throw;
            }
            catch (RcAppBlobException)
            {
                LogService.Log(this, LogSeverity.Fatal, "Failed to get RcApp blob.");
                throw;
            }
            catch (ArgumentOutOfRangeException)
            {
                LogService.Log(this, LogSeverity.Fatal, "The returned ApplicationVersionCompatibilityStatus is out of range.");
                throw;
            }
        }

        private bool ValidateBlob(IRcAppBlobResult<RcAppBlobContainer> blobResult)
        {
            if (blobResult.WasSuccessful)
            {
                return true;
            }
            LogService.Log(this, LogSeverity.Warn, "Unable to retrieve latest RcAppBlob.  Clearing stored fitting data.");
            // Reached only when the stored data was already judged out of date. It is cleared
            // before the failure is raised.
            _dispatcher.Invoke(() => _fittingProvider.ClearFittingData());
            NotifyConnectionFailed(blobResult.RcAppBlobFailure, blobResult.Description);
            return false;
        }

        private void TryUpdateBlob(RcAppBlobContainer rcAppBlobContainer)
        {
            try
            {
                LogService.Log(this, LogSeverity.Warn, "Retrieved latest RcAppBlob.  Updating stored fitting data.");
                // Runs synchronously on the main thread. Any exception is logged and rethrown.
                _dispatcher.Invoke(() => _fittingProvider.UpdateFittingData(rcAppBlobContainer));
            }
            catch (Exception)
            {
                LogService.Log(this, LogSeverity.Fatal, "Failed to update stored fitting data.");
                throw;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "OK")]
        private void NotifyConnectionFailed(RcAppBlobFailure rcAppBlobFailure, string message)
        {
            // Translates the blob failure into a connection failure; for example, InvalidBlob is
            // reported as InvalidRcApp and NotFitted as NotFitted.
            switch (rcAppBlobFailure)
            {
                case RcAppBlobFailure.Unknown:
                    NotifyConnectionFailed(ConnectionFailure.Other, message);
                    break;
                case RcAppBlobFailure.NotFitted:
                    NotifyConnectionFailed(ConnectionFailure.NotFitted, message);
                    break;
                case RcAppBlobFailure.InvalidBlob:
                    NotifyConnectionFailed(ConnectionFailure.InvalidRcApp, message);
                    break;
                case RcAppBlobFailure.ApplicationUpgradeRequired:
                    NotifyConnectionFailed(ConnectionFailure.ApplicationUpgradeRequired, message);
                    break;
                default:
                    // Any other value throws. Inside UpdateAndValidateBlob, that exception is
                    // caught and reported as Other.
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "Unknown value for RcAppBlobFailure: {0}", rcAppBlobFailure));
            }
        }

        private void NotifyConnectionFailed(ConnectionFailure connectionFailure, string message)
        {
            LogService.Log(this, LogSeverity.Warn, "Connection failed. Reason: {0}  Details: {1}", connectionFailure, message);
            // This is where every failure path in the class raises ConnectionFailed, after logging
            // the reason and details.
            ConnectionFailed.Notify(this, new EventArgs<ConnectionFailure>(connectionFailure));
        }
    }
}
