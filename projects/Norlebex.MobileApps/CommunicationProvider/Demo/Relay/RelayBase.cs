/*
 * Base for demo relays that keeps a Status following the device connection. The constructor sets
 * the initial status from the current connection state. It then subscribes to
 * ConnectionStateChanged, so each later change recomputes the status.
 */
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Demo.Connectivity;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Communication;
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay
{
    /// <summary>
    /// Represents the demo relay base class
    /// </summary>
    public abstract class RelayBase : IRelay
    {
        #region Members

        private readonly IDeviceConnection _deviceConnection;

        /// <summary>
        /// Written only through the Status setter, so every change goes through ChangeAndNotify.
        /// </summary>
        private RelayStatus _status;

        #endregion

        #region Ctor

        protected RelayBase(IDeviceConnection deviceConnection)
        {
            _deviceConnection = Guard.ArgumentNotNull(deviceConnection, nameof(deviceConnection));

            // This runs before the subscription and before any outside code can hold this
            // instance, so the initial status cannot reach an outside StatusChanged handler.
            UpdateIsConnected();
            RegisterEvents();
        }

        #endregion

        #region IRelay members

        /// <see cref="IRelay.StatusChanged"/>
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        /// <see cref="IRelay.Status"/>
        public RelayStatus Status
        {
            get { return _status; }
            private set
            {
                StatusChanged.ChangeAndNotify(ref _status, value, this, new EventArgs<RelayStatus>(value));
            }
        }

        #endregion

        #region Private methods

        private void RegisterEvents()
        {
            _deviceConnection.ConnectionStateChanged += OnConnectionStateChanged;
        }

        private void UpdateIsConnected()
        {
            // Only Connected maps to RelayStatus.Connected; every other connection state gives
            // NotConnected.
            Status = _deviceConnection.ConnectionState == DeviceConnectionState.Connected ? RelayStatus.Connected : RelayStatus.NotConnected;
        }

        #endregion

        #region Event handlers

        private void OnConnectionStateChanged(object sender, EventArgs<IDeviceDescriptor> e)
        {
            // The event payload is ignored, and the state is read again from the connection.
            UpdateIsConnected();
        }

        #endregion
    }
}
