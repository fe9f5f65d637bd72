/*
 * Simulates a device link for demo mode. Connecting succeeds only for descriptors of the demo
 * DeviceDescriptor type. Public members log the simulated call and never reach hardware. State
 * lives in two fields, the current device and the connection state. SetConnectedState and
 * SetDisconnectedState update these fields before raising ConnectionStateChanged, so handlers
 * reading ConnectionState or CurrentDevice already see the new values. A rejected descriptor
 * raises ConnectionFailed and leaves the state as it was, and PingAsync returns an already
 * completed task.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Utility;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity
{
    public sealed class DeviceConnection : IDeviceConnection
    {
        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;

        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionStateChanged;

        private IDeviceDescriptor _currentDevice;
        private DeviceConnectionState _connectionState;

        public DeviceConnection()
        {
            // Starts in the Disconnected state. No handler can be attached yet, and the event
            // argument is the still-null current device.
            SetDisconnectedState();
        }

        public bool IsConnected
        {
            get
            {
                this.LogDemoAction();
                return _connectionState == DeviceConnectionState.Connected;
            }
        }

        public DeviceConnectionState ConnectionState
        {
            get
            {
                this.LogDemoAction();
                return _connectionState;
            }
        }

        public IDeviceDescriptor CurrentDevice
        {
            get
            {
                this.LogDemoAction();
                return _currentDevice;
            }
        }

        public bool CanConnect(IDeviceDescriptor deviceDescriptor)
        {
            this.LogDemoAction();
            return IsDemoDeviceDescriptor(deviceDescriptor);
        }

        public void Connect(IDeviceDescriptor deviceDescriptor)
        {
            this.LogDemoAction();
            if (!IsDemoDeviceDescriptor(deviceDescriptor))
            {
                // Any other descriptor type, including null, fails with UnsupportedApplication.
                // The state does not change and ConnectionStateChanged is not raised.
                ConnectionFailed.Notify(this, new EventArgs<ConnectionFailure>(ConnectionFailure.UnsupportedApplication));
                return;
            }
            SetConnectedState(deviceDescriptor);
        }

        public void Disconnect()
        {
            this.LogDemoAction();
            SetDisconnectedState();
        }

        public Task PingAsync()
        {
            this.LogDemoAction();
            return CompletedTaskFactory.CreateCompletedTask();
        }

        private void SetConnectedState(IDeviceDescriptor deviceDescriptor)
        {
            // The fields are set before the event fires, so DeviceDescriptorProvider's handler,
            // which reads ConnectionState and CurrentDevice, sees Connected and the new device.
            _currentDevice = deviceDescriptor;
            _connectionState = DeviceConnectionState.Connected;
            ConnectionStateChanged.Notify(this, new EventArgs<IDeviceDescriptor>(deviceDescriptor));
        }

        private void SetDisconnectedState()
        {
            _connectionState = DeviceConnectionState.Disconnected;
            // _currentDevice is kept, so after Disconnect both CurrentDevice and the event
            // argument still name the last connected device.
            ConnectionStateChanged.Notify(this, new EventArgs<IDeviceDescriptor>(_currentDevice));
        }

        private bool IsDemoDeviceDescriptor(IDeviceDescriptor deviceDescriptor)
        {
            return deviceDescriptor is DeviceDescriptor;
        }
    }
}
