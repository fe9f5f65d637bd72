/*
 * Runs Bluetooth discovery, pairing and SPP connection on the default adapter, and pauses the
 * shared background discovery task while pairing or connecting. Start and Stop record whether a
 * client wants discovery. Each pair or connect operation enters a suspend scope that counts it as
 * pending and awaits the task's stop. Disposing the scope decrements the count and restarts
 * discovery only if the count is zero and a client still wants it. Devices found by the background
 * task are forwarded only while a client has started discovery. The constructor throws when there
 * is no default adapter.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Java.IO;
using Java.Lang.Reflect;
using Java.Util;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth.Client;
using Norlebex.MobileApps.WapLinkPlus.Bluetooth;
using SystemException = Java.IO.IOException;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client
{
    public sealed class BluetoothService : IBluetoothDiscoveryService, IDevicePairing, IClientDeviceStreamFactory, IPriorityService
    {
        #region Private fields

        private readonly Android.Content.Context _context;
        private readonly Profiles.IBluetoothProfileConnectionManager _bluetoothProfileConnectionManager;
        private readonly BluetoothAdapter _adapter;
        /// <summary>
        /// Set by Start and cleared by Stop. It gates both the forwarding of discovery events and
        /// whether the background task may run.
        /// </summary>
        private bool _clientInitiatedDiscovery;
        /// <summary>
        /// Number of pair or connect operations in progress. Discovery may run only while this is
        /// zero.
        /// </summary>
        private int _pendingConnections;
        private Priority _priority;
        private readonly IDiscoverDevicesBackgroundTask _backgroundTask;

        #endregion

        #region Constructor

        public BluetoothService(Context context, IDiscoverDevicesBackgroundTask backgroundTask, Profiles.IBluetoothProfileConnectionManager bluetoothProfileConnectionManager)
        {
            _context = Guard.ArgumentNotNull(context, "context");
            _bluetoothProfileConnectionManager = Guard.ArgumentNotNull(bluetoothProfileConnectionManager, "bluetoothProfileConnectionManager");
            _backgroundTask = Guard.ArgumentNotNull(backgroundTask, "backgroundTask");

            _backgroundTask.DeviceDiscovered += OnDeviceDiscovered;

            if ( BluetoothAdapter.DefaultAdapter == null )
            {
                throw new InvalidOperationException( "Bluetooth unavailable!" );
            }

            _adapter = BluetoothAdapter.DefaultAdapter;
        }

        #endregion

        #region 'IBluetoothDiscoveryService' implementation

        public event EventHandler<DiscoveryEventArgs> DeviceDiscovered;

        /// <summary>
        /// The flag alone does not start discovery. If an operation is pending, the task stays
        /// stopped until the last scope is disposed.
        /// </summary>
        public void Start()
        {
            _clientInitiatedDiscovery = true;
            UpdateDiscoveryTaskState();
        }

        public void Stop()
        {
            _clientInitiatedDiscovery = false;
            UpdateDiscoveryTaskState();
        }

        #endregion

        #region 'IDevicePairing' implementation

        public async Task<bool> PairAsync(string deviceId, CancellationToken cancellationToken)
        {
            // Discovery stays stopped for the whole body and resumes when this scope is disposed,
            // including on early return or exception.
            using ( await SuspendDiscoveryScope() )
            using (var bondingChangedReceiver = new BroadcastIntentSource(_context, BluetoothDevice.ActionBondStateChanged))
            {
                var device = _adapter.GetRemoteDevice(deviceId);

                // A device that is already bonded returns true without starting a new bond.
                if ( device.BondState == Bond.Bonded )
                {
                    return true;
                }

                bool isSuccessful;

                // The removeBond method is looked up by reflection on the Java device object. It
                // is used to undo an in-progress bond when pairing is cancelled.
                var removeBondMethod = ((Java.Lang.Object)device).Class.GetMethods().FirstOrDefault(m => m.Name == "removeBond");

                using (var pairingCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                using (pairingCancellationTokenSource.Token.Register(() =>
                    {
                        // On cancellation the bond is removed and the linked source is disposed
                        // from inside its own callback.
                        removeBondMethod.Invoke(device);
                        pairingCancellationTokenSource.Dispose();
                    }))
                {
                    // The wait starts before CreateBond so that the state-change broadcast cannot
                    // arrive before anyone is listening. The wait itself cannot be cancelled and
                    // ends on the next bond-state broadcast.
                    var bondingCompleteIntentTask = bondingChangedReceiver.WaitForIntentAsync(CancellationToken.None);
                    device.CreateBond();
                    LogBondingChangedInfo(await bondingCompleteIntentTask); // wait for completion
                    bondingChangedReceiver.Dispose();

                    // Success comes from the device's bond state after that broadcast, not from
                    // the state carried in the intent.
                    isSuccessful = device.BondState == Bond.Bonded;

                    Log.I(this, isSuccessful ? "Bonding is successful" : "Bonding is NOT successful");
                }

                return isSuccessful;
            }
        }

        #endregion

        #region 'IClientDeviceStreamFactory' implementation

        public async Task<DeviceStream> CreateDeviceStreamAsync(string deviceId, CancellationToken cancellationToken)
        {
            using ( await SuspendDiscoveryScope() )
            {
                var device = _adapter.GetRemoteDevice(deviceId);
                // Opens an RFCOMM socket to the SPP service UUID on the remote device.
                var bluetoothSocket = device.CreateRfcommSocketToServiceRecord(ConnectionParametersInternal.SppUuid);

                // Cancellation closes the socket, which makes the pending ConnectAsync fail and
                // lands in the catch below.
                using (cancellationToken.Register(() => bluetoothSocket.Close()))
                try
                {
                    Log.I(this, "Start connecting to socket");
                    await bluetoothSocket.ConnectAsync();
                    Log.I(this, "Connected to device socket");
                }
                catch (SystemException e)
                {
                    Log.W(this, "Connecting to SPP " + e.GetType().Name, e);
                    // The socket is not returned, so it is closed here rather than leaked.
                    bluetoothSocket.Close();
                    // When the SPP connection fails, each supported profile connection is
                    // attempted instead. The method then returns null, so callers must treat null
                    // as "no stream".
                    await ConnectProfiles(_adapter, deviceId);
                    Log.I(this, "All profiles connected");
                    return null;
                }

                // The stream takes ownership of the connected socket.
                return new BluetoothDeviceStream(bluetoothSocket);
            }
        }

        #endregion

        public Priority Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                // Rejects values that are not defined members of the Priority enum.
                Guard.ArgumentIsDefined(value, "value");
                _priority = value;
            }
        }

        #region Private methods

        private void OnDeviceDiscovered( object sender, DiscoveryEventArgs e )
        {
            // Events from the background task are dropped unless a client has called Start.
            if (!_clientInitiatedDiscovery)
            {
                // no clients subscribed for discovery
                return;
            }

            DeviceDiscovered.Notify( this, e );
        }

        private async Task ConnectProfiles(BluetoothAdapter adapter, string deviceId)
        {
            var device = adapter.GetRemoteDevice(deviceId);

            // Profiles are tried one after another. A profile that fails is logged and the loop
            // continues, so the method never reports failure to its caller.
            foreach (var supportedProfileProxy in _bluetoothProfileConnectionManager.SupportedProfileProxies)
            {
                bool profileConnected = await _bluetoothProfileConnectionManager.TryConnectProfileAsync(supportedProfileProxy, device);
                if (!profileConnected)
                {
                    Log.E(this, "Failed to connect profile: {0}", supportedProfileProxy.ProfileType);
                }
            }
        }

        /// <summary>
        /// The count is raised before awaiting the stop, so a concurrent Start cannot restart the
        /// task in between. For example, with two overlapping operations the count goes to 2; the
        /// first dispose brings it to 1 and discovery stays stopped, and the second brings it to 0
        /// and restarts discovery if a client still wants it.
        /// </summary>
        private async Task<DelegateDisposable> SuspendDiscoveryScope()
        {
            _pendingConnections++;
            await _backgroundTask.StopAsync();
            return new DelegateDisposable(ResumeDiscovery, true);
        }


        private void UpdateDiscoveryTaskState()
        {
            // Discovery runs only if a client asked for it and no pair or connect operation is
            // pending. In every other case the task is stopped.
            bool mustRun = _clientInitiatedDiscovery && (_pendingConnections == 0);
            if (mustRun)
            {
                _backgroundTask.Start();
            }
            else
            {
                _backgroundTask.Stop();
            }
        }

        private void LogBondingChangedInfo(Intent intent)
        {
            // The bond-state extras are boxed ints, so they are unboxed to int before the cast to
            // Bond.
            var bondState  = (Bond)(int)intent.Extras.Get(BluetoothDevice.ExtraBondState);
            var prevState  = (Bond)(int)intent.Extras.Get(BluetoothDevice.ExtraPreviousBondState);
            Log.I(this, "Intent info: action: '{0}', ExtraBondState: '{1}', ExtraBondPreviousState: '{2}'", 
                        intent.Action, bondState, prevState);
        }

        private void ResumeDiscovery()
        {
            _pendingConnections--;
            UpdateDiscoveryTaskState();
        }

        #endregion
    }
}
