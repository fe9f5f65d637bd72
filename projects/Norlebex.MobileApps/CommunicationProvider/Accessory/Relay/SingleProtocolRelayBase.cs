using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using RelayException = Norlebex.MobileApps.CommunicationProvider.Relay.RelayException;
using System.Threading.Tasks;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay
{
    /// <summary>
    /// Base relay implementation for accessory relays managing a single protocol.
    /// </summary>
    /// <remarks>
    /// <para>This class implements the typical relay status checks: Throws a <see cref="RelayException"/> if there is no
    /// connection to the device (<see cref="EnsureIsConnected"/> on all methods.</para>
    /// <para>Status is updated on protocol update.</para>
    /// <para>Check <see cref="IsProtocolSupported"/> before writing - Uses <see cref="ProtocolProvider.ProtocolProviderExtensions.TryGetIsProtocolSupported{TProtocol}"/>.</para>
    /// <para>Check <see cref="IsProtocolConnected"/> before writing - May be overridden to define connection status instead of using <see cref="TProtocol"/> != null.</para> 
    /// </remarks>
    /// <typeparam name="TProtocol">Type of protocol that is used by this relay.</typeparam> 
    public abstract class SingleProtocolRelayBase<TProtocol> : IRelay
        where TProtocol : class
    {
        #region constructors + destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleProtocolRelayBase{TProtocol}"/> class.
        /// </summary>
        /// <param name="protocolProvider">Rrovider for protocol <see cref="TProtocol"/></param>
        protected SingleProtocolRelayBase(ProtocolProvider.IProtocolProvider<TProtocol> protocolProvider)
        {
            _protocolProvider = Guard.ArgumentNotNull(protocolProvider, "protocolProvider");
            // The protocol stays null and the status keeps its default until the provider first
            // raises ProtocolUpdated.
            _protocolProvider.ProtocolUpdated += OnProtocolUpdated;
        }

        #endregion

        #region public/external events

        /// <summary>
        /// Indicates that the status was changed.
        /// </summary>
        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        #endregion

        #region public/external properties

        /// <summary>
        /// Gets the relay status.
        /// </summary>
        public RelayStatus Status
        {
            get { return _status; }
            private set
            {
                // Observers are notified only through this setter; the value logged afterwards is
                // the requested one.
                StatusChanged.ChangeAndNotify(ref _status, value, this, new EventArgs<RelayStatus>(value));
                LogService.Log(this, LogSeverity.Debug, "Relay status was changed to {0}", value);
            }
        }

        #endregion

        #region private/internal properties

        /// <summary>
        /// <see cref="TProtocol"/> to talk to the device.
        /// </summary>
        protected TProtocol Protocol
        {
            get { return _protocol; }
        }

        #endregion

        #region private/internal methods

        /// <summary>
        /// Called when the protocol is about to be replaced.
        /// </summary>
        protected virtual void OnProtocolUpdating()
        {
        }

        /// <summary>
        /// Called when the protocol has been updated.
        /// </summary>
        protected virtual void OnProtocolUpdated()
        {
        }

        /// <summary>
        /// Called when the protocol has been updated.
        /// </summary>
        protected virtual Task OnProtocolUpdatedAsync()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Indicates whether the protocol is connected.
        /// </summary>
        protected virtual bool IsProtocolConnected()
        {
            // Default connection test: a protocol instance exists. Derived relays may override it
            // with a stricter check.
            return _protocol != null;
        }

        /// <summary>
        /// Throws an exception if there is no connection to the device.
        /// </summary>	
        protected void EnsureIsConnected()
        {
            // Only the Connected status passes; NotSupported and Disconnected both throw.
            if (Status != RelayStatus.Connected)
            {
                throw new RelayException("No connection");
            }
        }

        /// <summary>
        /// Updates the overall relay status based on protocol support and connection status.
        /// </summary>
        protected void UpdateProtocolStatus()
        {
            // Support is checked before connection, so an unsupported protocol reports
            // NotSupported even when an instance exists.
            if (!IsProtocolSupported())
            {
                Status = RelayStatus.NotSupported;
                return;
            }

            if (!IsProtocolConnected())
            {
                Status = RelayStatus.Disconnected;
                return;
            }

            Status = RelayStatus.Connected;
        }

        /// <summary>
        /// This is an async void event handler, so an exception from the overrides is not returned
        /// to the provider that raised the event. A protocol that cannot be created, for example
        /// because the link dropped, counts as missing.
        /// </summary>
        private async void OnProtocolUpdated(object sender, EventArgs e)
        {
            // The overrides run in order: updating, then the new protocol is stored, then both
            // updated hooks, and the status is recalculated last so it reflects the new protocol.
            OnProtocolUpdating();

            // The await lets two updates overlap; whichever finishes last decides the stored
            // protocol.
            try
            {
                _protocol = await _protocolProvider.CreateProtocolAsync();
            }
            catch (Exception)
            {
                _protocol = default(TProtocol);
            }

            OnProtocolUpdated();

            await OnProtocolUpdatedAsync();

            UpdateProtocolStatus();
        }

        private bool IsProtocolSupported()
        {
            bool supported;
            // If support cannot be determined, the protocol is treated as supported; it is
            // reported unsupported only when the provider definitely says so.
            return !_protocolProvider.TryGetIsProtocolSupported(out supported) || supported;
        }

        private readonly ProtocolProvider.IProtocolProvider<TProtocol> _protocolProvider;
        private RelayStatus _status;
        private TProtocol _protocol;

        #endregion
    }
}
