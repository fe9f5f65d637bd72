/*
 * Base for protocol providers that turns connection state changes of an IWapDeviceConnection into
 * a ProtocolUpdated event. It subscribes in the constructor and remembers the last seen state.
 * ProtocolUpdated is raised only when the state crosses into or out of Connected; moves between
 * two non-Connected states raise nothing. CreateProtocolAsync forwards to the subclass's
 * CreateProtocolInstanceAsync, and support checks are left to subclasses.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.CommunicationProvider.Accessory.Connectivity.Internal.WapLink;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.Model.Communication;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider
{
    public abstract class ProtocolProviderBase<TProtocol> : IProtocolProvider<TProtocol>
    {
        private readonly IWapDeviceConnection _wapDeviceConnection;
        /// <summary>
        /// Last seen state, compared with the current state on each change to detect edges into or
        /// out of Connected. It is seeded in the constructor.
        /// </summary>
        private DeviceConnectionState _previousConnectionState;

        protected abstract Task<TProtocol> CreateProtocolInstanceAsync();
        public abstract bool TryGetIsProtocolSupported(out bool isProtocolSupported);

        protected ProtocolProviderBase(IWapDeviceConnection wapDeviceConnection)
        {
            _wapDeviceConnection = Guard.ArgumentNotNull(wapDeviceConnection, "wapDeviceConnection");
            WapDeviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
            _previousConnectionState = WapDeviceConnection.ConnectionState;
        }

        protected IWapDeviceConnection WapDeviceConnection
        {
            get { return _wapDeviceConnection; }
        }

        /// <summary>
        /// Example: previous non-Connected and now Connected fires through AreNowConnected.
        /// Previous Connected and now any other state fires through AreNoLongerConnected. Connected
        /// to Connected, or one non-Connected state to another, fires nothing.
        /// </summary>
        private void OnConnectionStateChanged(
            object sender, EventArgs<IDeviceDescriptor> e)
        {
            if (AreNoLongerConnected(_previousConnectionState) || AreNowConnected(_previousConnectionState))
            {
                ProtocolUpdated.Notify(this, EventArgs.Empty);
            }

            // The snapshot is updated whether or not the event fired, so the next change is
            // compared against this state.
            _previousConnectionState = WapDeviceConnection.ConnectionState;
        }

        private bool AreNowConnected(DeviceConnectionState previousConnectionState)
        {
            return previousConnectionState != DeviceConnectionState.Connected &&
                   WapDeviceConnection.ConnectionState == DeviceConnectionState.Connected;
        }

        private bool AreNoLongerConnected(DeviceConnectionState previousConnectionState)
        {
            return previousConnectionState == DeviceConnectionState.Connected &&
                   WapDeviceConnection.ConnectionState != DeviceConnectionState.Connected;
        }

        /// <summary>
        /// This class keeps no protocol instance; each call goes straight to
        /// CreateProtocolInstanceAsync.
        /// </summary>
        public Task<TProtocol> CreateProtocolAsync()
        {
            return CreateProtocolInstanceAsync();
        }

        public event EventHandler ProtocolUpdated;
    }
}
