/*
 * Base for providers that tie a typed protocol to a device connection and raise ProtocolUpdated
 * when that connection enters or leaves the Connected state. The constructor subscribes to
 * ConnectionStateChanged and records the current state. Each change event is then compared with
 * the state seen before it, and creating the protocol is left to the subclass's
 * CreateProtocolInstanceAsync.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public abstract class ProtocolProviderBase<TProtocol> : IProtocolProvider<TProtocol>
    {
        #region Fields

        private readonly IWapDeviceConnection _wapDeviceConnection;

        /// <summary>
        /// Holds the last connection state seen, compared with the current state on each change
        /// event to detect crossings of Connected.
        /// </summary>
        private DeviceConnectionState _previousConnectionState;

        #endregion

        #region Constructors and Destructors

        protected ProtocolProviderBase(IWapDeviceConnection wapDeviceConnection)
        {
            _wapDeviceConnection = Guard.ArgumentNotNull(wapDeviceConnection, "wapDeviceConnection");

            WapDeviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
            // Seeds the comparison, so the first change event is measured against the state at
            // construction time.
            _previousConnectionState = WapDeviceConnection.ConnectionState;
        }

        #endregion

        #region Properties

        protected IWapDeviceConnection WapDeviceConnection
        {
            get { return _wapDeviceConnection; }
        }

        #endregion
        
        #region Event Handling

        private void OnConnectionStateChanged(object sender, EventArgs<CommunicationProvider.Connectivity.IDeviceDescriptor> e)
        {
            // Only transitions into or out of Connected notify. A move between two states that are
            // both not Connected raises nothing, while Connected to any other state, or the
            // reverse, raises ProtocolUpdated.
            if (AreNoLongerConnected(_previousConnectionState) || AreNowConnected(_previousConnectionState))
            {
                ProtocolUpdated.Notify(this, EventArgs.Empty);
            }

            // This runs on every event, whether or not a notification was raised, so the next
            // change is always compared with the latest state.
            _previousConnectionState = WapDeviceConnection.ConnectionState;
        }

        private bool AreNowConnected(DeviceConnectionState previousConnectionState)
        {
            return previousConnectionState != DeviceConnectionState.Connected && WapDeviceConnection.ConnectionState == DeviceConnectionState.Connected;
        }

        private bool AreNoLongerConnected(DeviceConnectionState previousConnectionState)
        {
            return previousConnectionState == DeviceConnectionState.Connected && WapDeviceConnection.ConnectionState != DeviceConnectionState.Connected;
        }

        #endregion

        /// <summary>
        /// The base adds no caching, so each call runs CreateProtocolInstanceAsync again.
        /// </summary>
        public Task<TProtocol> CreateProtocolAsync()
        {
            return CreateProtocolInstanceAsync();
        }

        protected abstract Task<TProtocol> CreateProtocolInstanceAsync();

        public abstract bool TryGetIsProtocolSupported(out bool isProtocolSupported);

        public event EventHandler ProtocolUpdated;
    }
}
