/*
 * Obtains the platform's A2DP and headset profile proxies and uses them to connect a device to a
 * chosen profile. The constructor asks the adapter for each proxy, and the listener's events then
 * add or remove entries in a map keyed by profile type. SupportedProfileProxies and
 * TryConnectProfileAsync both read that map. A connect attempt fails at once if the descriptor is
 * not one of this manager's own or its proxy has not arrived. Otherwise it waits, up to a timeout,
 * for the device's final state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.Content;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Content;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.Library.AccessoryBluetooth.Client.Profiles
{
    public sealed class BluetoothProfileConnectionManager : IBluetoothProfileConnectionManager
    {
        private readonly Context _context;

        /// <summary>
        /// Its events are hooked before any proxy is requested, so a proxy delivered right after a
        /// request still reaches the map.
        /// </summary>
        private readonly IBluetoothProfileServiceListener _bluetoothProfileServiceListener =
            new BluetoothProfileServiceListener();

        /// <summary>
        /// Holds at most one proxy per profile type; a later connection for the same type replaces
        /// the entry, and a disconnection removes it.
        /// </summary>
        private readonly Dictionary<ProfileType, IBluetoothProfile> _capturedProfiles =
            new Dictionary<ProfileType, IBluetoothProfile>();

        /// <summary>
        /// These are the only descriptors this manager accepts. Callers must pass these same
        /// instances, because the descriptor class does not override Equals and lookups therefore
        /// compare references.
        /// </summary>
        private readonly IBluetoothProfileDescriptor[] _profilesToConnect =
            new IBluetoothProfileDescriptor[]
            {
                new BluetoothProfileDescriptor(
                    ProfileType.A2dp, 
                    BluetoothA2dp.ActionConnectionStateChanged), 
                new BluetoothProfileDescriptor(
                    ProfileType.Headset, 
                    BluetoothHeadset.ActionConnectionStateChanged)
            };

        public BluetoothProfileConnectionManager(Context context)
        {
            _context = Guard.ArgumentNotNull(context, "context");
            // Proxies are requested once, here; this class never requests them again.
            ListenForProfileProxies();
        }

        public async Task<bool> TryConnectProfileAsync(IBluetoothProfileDescriptor profileDescriptor, BluetoothDevice device)
        {
            Guard.ArgumentNotNull(profileDescriptor, "profileDescriptor");
            Guard.ArgumentNotNull(device, "device");

            // Null if the descriptor is foreign or its proxy is not held; the helper logs both
            // cases.
            var profileProxy = GetCapturedProfileProxy(profileDescriptor);
            if (profileProxy == null)
            {
                return false;
            }

            // The receiver is created before Connect so that a broadcast sent right after the call
            // is not missed; it is disposed on every exit path.
            using (var receiver = new BroadcastIntentSource(_context, profileDescriptor.ConnectionChangedIntent))
            {
                // A false return means the request was refused outright, so there is no broadcast
                // to wait for.
                if (profileProxy.Connect(device) == false)
                {
                    LogService.Log(
                        this,
                        LogSeverity.Error,
                        "Could not connect profile: '{0}'.",
                        profileProxy.GetType().Name);

                    return false;
                }

                try
                {
                    // The token expires after the configured timeout; the catch below turns a
                    // cancelled wait into a false result.
                    var cts = new CancellationTokenSource(
                        ConnectionParametersInternal.ProfileConnectionTimeout);
                    // Broadcasts for other devices, and the connecting state on the way, are
                    // passed over; the first end state of this device is the result.
                    Intent intent;
                    ProfileState state;
                    do
                    {
                        intent = await receiver.WaitForIntentAsync(cts.Token);
                        // An intent without the state extra yields 0, and the loop then treats
                        // that value like any other state.
                        state = (ProfileState)intent.GetIntExtra(BluetoothProfile.ExtraState, 0);
                    }
                    while ((intent.GetParcelableExtra(BluetoothDevice.ExtraDevice) as BluetoothDevice)?.Address != device.Address
                        || state == ProfileState.Connecting);

                    // Any end state other than Connected, such as Disconnected, counts as failure.
                    return state == ProfileState.Connected;
                }
                catch (OperationCanceledException)
                {
                    LogService.Log(
                        this,
                        LogSeverity.Error,
                        "Connecting to profile: '{0}' timed out.",
                        profileProxy.GetType().Name);

                    return false;
                }
            }
        }

        public IEnumerable<IBluetoothProfileDescriptor> SupportedProfileProxies
        {
            get
            {
                // Keeps the order of the descriptor array and lists only types whose proxy is
                // held. The query is lazy, so it reflects the map at enumeration time, not when
                // the property is read.
                return _profilesToConnect.Where(p => _capturedProfiles.Keys.Contains(p.ProfileType));
            }
        }

        private void OnProxyConnected(object sender, EventArgs<BluetoothProfileProxy> e)
        {
            _capturedProfiles[e.Data.ProfileType] = e.Data.BluetoothProfile;
        }

        private void OnProxyDisconnected(object sender, EventArgs<ProfileType> e)
        {
            // Removing a type that is not in the map simply returns false and changes nothing.
            _capturedProfiles.Remove(e.Data);
        }

        private void ListenForProfileProxies()
        {
            _bluetoothProfileServiceListener.ProxyIsConnected += OnProxyConnected;
            _bluetoothProfileServiceListener.ProxyIsDisconnected += OnProxyDisconnected;

            var defaultAdapter = BluetoothAdapter.DefaultAdapter;
            // Without an adapter, no proxy is requested, but the event handlers stay attached.
            if (defaultAdapter == null)
            {
                return;
            }

            // GetProfileProxy only reports whether the request was accepted; the proxy itself
            // arrives later through the listener's callback.
            foreach (var profile in _profilesToConnect)
            {
                if (defaultAdapter.GetProfileProxy(
                    _context,
                    _bluetoothProfileServiceListener,
                    profile.ProfileType))
                {
                    LogService.Log(
                        this,
                        LogSeverity.Info,
                        "Successfully requested profile proxy for '{0}'.", 
                        profile);
                }
                else
                {
                    LogService.Log(
                        this,
                        LogSeverity.Error,
                        "Failed in request of profile proxy for '{0}'.", 
                        profile);
                }
            }
        }

        private IBluetoothProfile GetCapturedProfileProxy(IBluetoothProfileDescriptor profileDescriptor)
        {
            // A descriptor that looks equal but was built elsewhere is rejected here, because the
            // comparison is by reference.
            if (_profilesToConnect.Contains(profileDescriptor) == false)
            {
                LogService.Log(
                    this, 
                    LogSeverity.Error, 
                    "Unknown profile descriptor.");

                return null;
            }

            // A known descriptor may still have no proxy if the platform has not delivered one yet
            // or has since disconnected it.
            if (_capturedProfiles.ContainsKey(profileDescriptor.ProfileType) == false)
            {
                LogService.Log(
                    this,
                    LogSeverity.Error,
                    "Profile for '{0}' is not currently available.", 
                    profileDescriptor.ProfileType);

                return null;
            }

            return _capturedProfiles[profileDescriptor.ProfileType];
        }
    }
}
