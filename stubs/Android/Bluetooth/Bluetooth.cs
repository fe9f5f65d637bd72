// Stand-in for Android.Bluetooth (Mono.Android): the adapter, remote devices, bonding, discovery broadcasts, RFCOMM
// sockets and the A2DP/headset profiles. Devices in range and their socket streams come from
// AndroidHost.BluetoothEnvironment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Bluetooth
{
    /// <summary>What the host puts in Bluetooth range.</summary>
    public interface IBluetoothEnvironment
    {
        /// <summary>The devices a discovery finds: address ("00:11:22:AA:BB:CC") and name.</summary>
        IEnumerable<(string Address, string Name)> DevicesInRange { get; }

        /// <summary>Opens an RFCOMM connection to the device's service; null or an exception means the connection failed.</summary>
        Stream Connect(string address, Guid serviceUuid);
    }

    public enum State
    {
        Off = 10,
        TurningOn = 11,
        On = 12,
        TurningOff = 13
    }

    public enum Bond
    {
        None = 10,
        Bonding = 11,
        Bonded = 12
    }

    public enum ProfileType
    {
        Headset = 1,
        A2dp = 2
    }

    public enum ProfileState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3
    }

    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
        public const string ActionDiscoveryStarted = "android.bluetooth.adapter.action.DISCOVERY_STARTED";
        public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";
        public const string ActionLocalNameChanged = "android.bluetooth.adapter.action.LOCAL_NAME_CHANGED";
        public const string ActionRequestDiscoverable = "android.bluetooth.adapter.action.REQUEST_DISCOVERABLE";
        public const string ExtraDiscoverableDuration = "android.bluetooth.adapter.extra.DISCOVERABLE_DURATION";
        public const string ExtraState = "android.bluetooth.adapter.extra.STATE";
        public const string ExtraPreviousState = "android.bluetooth.adapter.extra.PREVIOUS_STATE";

        private static readonly Regex AddressPattern = new Regex("^([0-9A-F]{2}:){5}[0-9A-F]{2}$");
        private static readonly BluetoothAdapter Instance = new BluetoothAdapter();

        private readonly object _gate = new object();
        private readonly Dictionary<string, BluetoothDevice> _devices = new Dictionary<string, BluetoothDevice>();
        /// <summary>
        /// This stub starts with the adapter on, and Enable and Disable always return true. On
        /// Android the starting state is the device's own, and either call can fail.
        /// </summary>
        private State _state = State.On;
        private int _discovery;
        private int _discoveryRuns;
        private string _name = "Android";

        private BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter => Instance;

        public bool IsEnabled => _state == State.On;

        public bool IsDiscovering
        {
            get
            {
                lock (_gate)
                {
                    return _discovery != 0;
                }
            }
        }

        public string Name => _name;

        public string Address => "02:00:00:00:00:00";

        public ICollection<BluetoothDevice> BondedDevices
        {
            get
            {
                lock (_gate)
                {
                    // Only devices bonded through CreateBond since the process started are listed
                    // here. Android also returns bonds kept from earlier sessions.
                    return _devices.Values.Where(d => d.BondState == Bond.Bonded).ToList();
                }
            }
        }

        public static bool CheckBluetoothAddress(string address) => address != null && AddressPattern.IsMatch(address);

        public BluetoothDevice GetRemoteDevice(string address)
        {
            if (!CheckBluetoothAddress(address))
            {
                throw new Java.Lang.IllegalArgumentException(address + " is not a valid Bluetooth address");
            }

            lock (_gate)
            {
                if (!_devices.TryGetValue(address, out var device))
                {
                    device = new BluetoothDevice(this, address);
                    _devices[address] = device;
                }

                return device;
            }
        }

        public bool SetName(string name)
        {
            if (!IsEnabled)
            {
                return false;
            }

            _name = name;
            SendBroadcast(new Intent(ActionLocalNameChanged));
            return true;
        }

        // Turning on or off is asynchronous: STATE_CHANGED is broadcast for the intermediate and the final state.
        public bool Enable() => ChangeState(State.TurningOn, State.On);

        public bool Disable()
        {
            CancelDiscovery();
            return ChangeState(State.TurningOff, State.Off);
        }

        public bool StartDiscovery()
        {
            if (!IsEnabled)
            {
                return false;
            }

            int run;
            lock (_gate)
            {
                if (_discovery != 0)
                {
                    return true;
                }

                _discovery = run = ++_discoveryRuns;
            }

            var looper = Looper.MainLooper;
            looper.Post(() =>
            {
                if (!IsCurrentDiscovery(run))
                {
                    return;
                }

                SendBroadcast(new Intent(ActionDiscoveryStarted));
                foreach (var (address, name) in AndroidHost.BluetoothEnvironment?.DevicesInRange ?? Enumerable.Empty<(string, string)>())
                {
                    var device = GetRemoteDevice(address);
                    device.Name = name;
                    // Only the device and name extras are added here. Android's ACTION_FOUND
                    // always carries EXTRA_CLASS as well and may also carry EXTRA_RSSI.
                    SendBroadcast(new Intent(BluetoothDevice.ActionFound).Put(BluetoothDevice.ExtraDevice, device).Put(BluetoothDevice.ExtraName, name));
                }
            });
            looper.Post(() =>
            {
                if (IsCurrentDiscovery(run))
                {
                    CancelDiscovery();
                }
            }, (long)AndroidHost.BluetoothDiscoveryDuration.TotalMilliseconds);
            return true;
        }

        public bool CancelDiscovery()
        {
            lock (_gate)
            {
                if (_discovery == 0)
                {
                    return IsEnabled;
                }

                _discovery = 0;
            }

            SendBroadcast(new Intent(ActionDiscoveryFinished));
            return true;
        }

        public bool GetProfileProxy(Context context, IBluetoothProfileServiceListener listener, ProfileType profile)
        {
            if (context == null || listener == null)
            {
                return false;
            }

            IBluetoothProfile proxy = profile == ProfileType.A2dp ? BluetoothA2dp.Instance : BluetoothHeadset.Instance;
            Looper.MainLooper.Post(() => listener.OnServiceConnected(profile, proxy));
            return true;
        }

        internal static void SendBroadcast(Intent intent) => Broadcasts.Send(false, intent);

        private bool IsCurrentDiscovery(int run)
        {
            lock (_gate)
            {
                return _discovery == run;
            }
        }

        private bool ChangeState(State intermediate, State final)
        {
            State previous;
            lock (_gate)
            {
                previous = _state;
                if (previous == final || previous == intermediate)
                {
                    return true;
                }

                _state = intermediate;
            }

            SendBroadcast(new Intent(ActionStateChanged).Put(ExtraState, (int)intermediate).Put(ExtraPreviousState, (int)previous));
            Looper.MainLooper.Post(() =>
            {
                lock (_gate)
                {
                    _state = final;
                }

                SendBroadcast(new Intent(ActionStateChanged).Put(ExtraState, (int)final).Put(ExtraPreviousState, (int)intermediate));
            });
            return true;
        }
    }

    public sealed class BluetoothDevice : Java.Lang.Object, IParcelable
    {
        public const string ActionFound = "android.bluetooth.device.action.FOUND";
        public const string ActionBondStateChanged = "android.bluetooth.device.action.BOND_STATE_CHANGED";
        public const string ExtraDevice = "android.bluetooth.device.extra.DEVICE";
        public const string ExtraName = "android.bluetooth.device.extra.NAME";
        public const string ExtraBondState = "android.bluetooth.device.extra.BOND_STATE";
        public const string ExtraPreviousBondState = "android.bluetooth.device.extra.PREVIOUS_BOND_STATE";

        private readonly BluetoothAdapter _adapter;
        private Bond _bondState = Bond.None;

        internal BluetoothDevice(BluetoothAdapter adapter, string address)
        {
            _adapter = adapter;
            Address = address;
        }

        public string Address { get; }

        public string Name { get; internal set; }

        public Bond BondState => _bondState;

        // Bonding is asynchronous: BOND_STATE_CHANGED is broadcast for Bonding, then Bonded.
        public bool CreateBond()
        {
            if (!_adapter.IsEnabled || _bondState != Bond.None)
            {
                return false;
            }

            SetBondState(Bond.Bonding);
            // In this stub, bonding always ends Bonded one main-loop turn later, with no pairing
            // step. On Android, bonding can fail and fall back to None.
            Looper.MainLooper.Post(() =>
            {
                if (_bondState == Bond.Bonding)
                {
                    SetBondState(Bond.Bonded);
                }
            });
            return true;
        }

        public BluetoothSocket CreateRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, uuid);

        /// <summary>
        /// This behaves exactly like the secure variant in this stub. Android's insecure RFCOMM
        /// socket does not require an authenticated, encrypted link.
        /// </summary>
        public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord(Java.Util.UUID uuid) => new BluetoothSocket(this, uuid);

        public override bool Equals(object obj) => obj is BluetoothDevice other && other.Address == Address;

        public override int GetHashCode() => Address.GetHashCode();

        public override string ToString() => Address;

        // Hidden Android API, reached through reflection (Class.GetMethods: "removeBond").
        internal bool RemoveBond()
        {
            if (_bondState == Bond.None)
            {
                return false;
            }

            // Here unbonding takes effect and is broadcast at once. On Android the
            // BOND_STATE_CHANGED broadcast for removeBond arrives asynchronously.
            SetBondState(Bond.None);
            return true;
        }

        private void SetBondState(Bond state)
        {
            var previous = _bondState;
            _bondState = state;
            BluetoothAdapter.SendBroadcast(new Intent(ActionBondStateChanged)
                .Put(ExtraDevice, this).Put(ExtraBondState, (int)state).Put(ExtraPreviousBondState, (int)previous));
        }
    }

    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private readonly Java.Util.UUID _uuid;
        private readonly object _gate = new object();
        private Stream _stream;
        private bool _closed;

        internal BluetoothSocket(BluetoothDevice device, Java.Util.UUID uuid)
        {
            RemoteDevice = device;
            _uuid = uuid;
            InputStream = new SocketStream(this, true);
            OutputStream = new SocketStream(this, false);
        }

        public BluetoothDevice RemoteDevice { get; }

        public bool IsConnected
        {
            get
            {
                lock (_gate)
                {
                    return _stream != null && !_closed;
                }
            }
        }

        public Stream InputStream { get; }

        public Stream OutputStream { get; }

        public void Connect()
        {
            if (_closed)
            {
                throw new Java.IO.IOException("socket closed");
            }

            if (!BluetoothAdapter.DefaultAdapter.IsEnabled)
            {
                throw new Java.IO.IOException("Bluetooth is off");
            }

            Stream stream;
            try
            {
                stream = AndroidHost.BluetoothEnvironment?.Connect(RemoteDevice.Address, _uuid.Value);
            }
            catch (Exception e)
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout", e);
            }

            if (stream == null)
            {
                throw new Java.IO.IOException("read failed, socket might closed or timeout, read ret: -1");
            }

            lock (_gate)
            {
                if (_closed)
                {
                    stream.Dispose();
                    throw new Java.IO.IOException("socket closed");
                }

                _stream = stream;
            }
        }

        public Task ConnectAsync() => Task.Run(Connect);

        public void Close()
        {
            Stream stream;
            lock (_gate)
            {
                if (_closed)
                {
                    return;
                }

                _closed = true;
                stream = _stream;
            }

            stream?.Dispose();
        }

        private Stream Connected => _stream != null && !_closed ? _stream : throw new IOException(_closed ? "socket closed" : "socket not connected");

        private sealed class SocketStream : Stream
        {
            private readonly BluetoothSocket _socket;
            private readonly bool _input;

            public SocketStream(BluetoothSocket socket, bool input)
            {
                _socket = socket;
                _input = input;
            }

            public override bool CanRead => _input;

            public override bool CanSeek => false;

            public override bool CanWrite => !_input;

            public override long Length => throw new NotSupportedException();

            public override long Position
            {
                get => throw new NotSupportedException();
                set => throw new NotSupportedException();
            }

            public override int Read(byte[] buffer, int offset, int count) =>
                _input ? _socket.Connected.Read(buffer, offset, count) : throw new NotSupportedException();

            public override void Write(byte[] buffer, int offset, int count)
            {
                if (_input)
                {
                    throw new NotSupportedException();
                }

                _socket.Connected.Write(buffer, offset, count);
            }

            public override void Flush()
            {
                if (!_input)
                {
                    _socket.Connected.Flush();
                }
            }

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

            public override void SetLength(long value) => throw new NotSupportedException();

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _socket.Close();
                }

                base.Dispose(disposing);
            }
        }
    }

    public sealed class BluetoothServerSocket : Java.Lang.Object
    {
        private readonly ManualResetEventSlim _closed = new ManualResetEventSlim();

        private BluetoothServerSocket()
        {
        }

        // No remote device connects to this phone, so Accept only ends when the socket is closed.
        public BluetoothSocket Accept()
        {
            _closed.Wait();
            throw new Java.IO.IOException("socket closed");
        }

        public Task<BluetoothSocket> AcceptAsync() => Task.Run(Accept);

        public void Close() => _closed.Set();
    }

    public static class BluetoothProfile
    {
        public const string ExtraState = "android.bluetooth.profile.extra.STATE";
        public const string ExtraPreviousState = "android.bluetooth.profile.extra.PREVIOUS_STATE";
    }

    public interface IBluetoothProfile : IJavaObject
    {
        IList<BluetoothDevice> GetConnectedDevices();

        ProfileState GetConnectionState(BluetoothDevice device);
    }

    public interface IBluetoothProfileServiceListener : IJavaObject
    {
        void OnServiceConnected(ProfileType profile, IBluetoothProfile proxy);

        void OnServiceDisconnected(ProfileType profile);
    }

    internal sealed class ProfileConnections
    {
        private readonly string _action;
        private readonly HashSet<BluetoothDevice> _connected = new HashSet<BluetoothDevice>();

        internal ProfileConnections(string action)
        {
            _action = action;
        }

        internal IList<BluetoothDevice> Connected
        {
            get
            {
                lock (_connected)
                {
                    return _connected.ToList();
                }
            }
        }

        internal ProfileState StateOf(BluetoothDevice device)
        {
            lock (_connected)
            {
                return _connected.Contains(device) ? ProfileState.Connected : ProfileState.Disconnected;
            }
        }

        // The device's profile connects when the device is in range and bonded.
        internal bool Connect(BluetoothDevice device)
        {
            var inRange = AndroidHost.BluetoothEnvironment?.DevicesInRange.Any(d => d.Address == device.Address) == true;
            if (!BluetoothAdapter.DefaultAdapter.IsEnabled || device.BondState != Bond.Bonded || !inRange)
            {
                return false;
            }

            // In this stub, a profile connection goes straight from Disconnected to Connected in
            // one broadcast and is never removed, even when Bluetooth is disabled. Android first
            // reports Connecting and drops profile connections when the adapter turns off.
            lock (_connected)
            {
                if (!_connected.Add(device))
                {
                    return true;
                }
            }

            BluetoothAdapter.SendBroadcast(new Intent(_action)
                .Put(BluetoothDevice.ExtraDevice, device)
                .Put(BluetoothProfile.ExtraState, (int)ProfileState.Connected)
                .Put(BluetoothProfile.ExtraPreviousState, (int)ProfileState.Disconnected));
            return true;
        }
    }

    public sealed class BluetoothA2dp : Java.Lang.Object, IBluetoothProfile
    {
        public const string ActionConnectionStateChanged = "android.bluetooth.a2dp.profile.action.CONNECTION_STATE_CHANGED";

        internal static readonly BluetoothA2dp Instance = new BluetoothA2dp();

        private readonly ProfileConnections _connections = new ProfileConnections(ActionConnectionStateChanged);

        private BluetoothA2dp()
        {
        }

        public IList<BluetoothDevice> GetConnectedDevices() => _connections.Connected;

        public ProfileState GetConnectionState(BluetoothDevice device) => _connections.StateOf(device);

        // Hidden Android API, reached through reflection ("connect").
        internal bool Connect(BluetoothDevice device) => _connections.Connect(device);
    }

    public sealed class BluetoothHeadset : Java.Lang.Object, IBluetoothProfile
    {
        public const string ActionConnectionStateChanged = "android.bluetooth.headset.profile.action.CONNECTION_STATE_CHANGED";

        internal static readonly BluetoothHeadset Instance = new BluetoothHeadset();

        private readonly ProfileConnections _connections = new ProfileConnections(ActionConnectionStateChanged);

        private BluetoothHeadset()
        {
        }

        public IList<BluetoothDevice> GetConnectedDevices() => _connections.Connected;

        public ProfileState GetConnectionState(BluetoothDevice device) => _connections.StateOf(device);

        internal bool Connect(BluetoothDevice device) => _connections.Connect(device);
    }
}
