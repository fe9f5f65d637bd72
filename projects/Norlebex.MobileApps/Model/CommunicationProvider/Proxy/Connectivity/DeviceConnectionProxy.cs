using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Connectivity
{
    /// <summary>
    ///     Represents a proxy object for the <see cref="IDeviceConnection" />.
    /// </summary>
    public sealed class DeviceConnectionProxy : ProxyBase<IDeviceConnection>, IDeviceConnection
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DeviceConnectionProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public DeviceConnectionProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.ConnectivityProvider.DeviceConnection)
        {
            // The handlers stay with the proxy while the subscriptions follow the active provider,
            // so callers subscribed here keep receiving events after a provider switch.
            ProxyEvent<EventArgs<ConnectionFailure>>(h => Subject.ConnectionFailed += h,
                                                        h => Subject.ConnectionFailed -= h, OnConnectionFailed);
            ProxyEvent<EventArgs<IDeviceDescriptor>>(h => Subject.ConnectionStateChanged += h,
                                                        h => Subject.ConnectionStateChanged -= h,
                                                        OnConnectionStateChanged);
        }

        /// <summary>
        ///     Returns a value indicating if a device connection exists.
        /// </summary>
        /// <value><c>true</c> if a device connection exists; otherwise, <c>false</c>.</value>
        public bool IsConnected 
        {
            // Every member reads the subject of the active provider at the time of the call, not
            // the one from construction.
            get { return Subject.IsConnected; }
        }

        /// <summary>
        ///     Gets the current <see cref="DeviceConnectionState" /> .
        /// </summary>
        /// <value>The connection state.</value>
        public DeviceConnectionState ConnectionState
        {
            get { return Subject.ConnectionState; }
        }

        /// <summary>
        ///     Gets the device which the platform is currently connected to. If there is no device connection this value will
        ///     be <c>null</c>.
        /// </summary>
        /// <value><c>null</c> if no device is connected; the device which is being connected to.</value>
        public IDeviceDescriptor CurrentDevice
        {
            get { return Subject.CurrentDevice; }
        }

        /// <summary>
        ///     Indicates if the given device can be connected using this connection.
        /// </summary>
        /// <param name="deviceDescriptor">Descriptor for the device to check</param>
        /// <returns><c>true</c> if the device can be connected; otherwise, <c>false</c>.</returns>
        public bool CanConnect(IDeviceDescriptor deviceDescriptor)
        {
            return Subject.CanConnect(deviceDescriptor);
        }

        /// <summary>
        ///     Connects to the specified device.
        /// </summary>
        /// <param name="deviceDescriptor">Device descriptor for the device to connect.</param>
        public void Connect(IDeviceDescriptor deviceDescriptor)
        {
            Subject.Connect(deviceDescriptor);
        }

        /// <summary>
        ///     Disconnects the currently connected device.
        /// </summary>
        public void Disconnect()
        {
            Subject.Disconnect();
        }

        /// <summary>
        ///     Sends a ping to the device.
        /// </summary>
        public Task PingAsync()
        {
            return Subject.PingAsync();
        }

        /// <summary>
        ///     Occurs when a device connection failed.
        /// </summary>
        public event EventHandler<EventArgs<ConnectionFailure>> ConnectionFailed;

        /// <summary>
        ///     Occurs when the connection state changes of the connection with the device indicated by the connection descriptor.
        /// </summary>
        public event EventHandler<EventArgs<IDeviceDescriptor>> ConnectionStateChanged;

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // Raised with the proxy as sender; the event arguments are passed through unchanged.
            ConnectionStateChanged.Notify(this, e);
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            // Forwards failures from whichever provider is active, with the proxy as sender.
            ConnectionFailed.Notify(this, e);
        }

    }
}
