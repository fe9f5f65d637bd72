/*
 * Base for relays driven by one protocol instance obtained from a provider. Each ProtocolUpdated
 * event from the provider runs a fixed sequence: the updating hook, fetching a new protocol, the
 * sync and async updated hooks, and finally recomputing Status. Status becomes Incompatible,
 * NotConnected or Connected; each assignment is passed to StatusChanged.ChangeAndNotify and
 * logged. Derived classes call EnsureIsConnected before using Protocol.
 */
using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Logging;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay
{
    public abstract class SingleProtocolRelayBase<TProtocol> : IRelay
        where TProtocol : class
    {
        private readonly IProtocolProvider<TProtocol> _protocolProvider;

        private RelayStatus _status;
        private TProtocol _protocol;

        protected SingleProtocolRelayBase(IProtocolProvider<TProtocol> protocolProvider)
        {
            _protocolProvider = Guard.ArgumentNotNull(protocolProvider, "protocolProvider");
            // Status keeps its default value until the first ProtocolUpdated event, because the
            // constructor doesn't compute it.
            _protocolProvider.ProtocolUpdated += OnProtocolUpdated;
        }

        public RelayStatus Status
        {
            get { return _status; }
            private set
            {
                StatusChanged.ChangeAndNotify(ref _status, value, this, new EventArgs<RelayStatus>(value));
                // The log entry is written on every assignment, whatever ChangeAndNotify decides
                // about the change.
                LogService.Log(this, LogSeverity.Info, "Relay status was changed to {0}", value);
            }
        }

        public event EventHandler<EventArgs<RelayStatus>> StatusChanged;

        protected TProtocol Protocol
        {
            get { return _protocol; }
        }

        protected void EnsureIsConnected()
        {
            if (Status != RelayStatus.Connected)
            {
                throw new RelayException("No connection");
            }
        }

        protected void UpdateProtocolStatus()
        {
            // Support is checked first, so an unsupported protocol reports Incompatible even when
            // a protocol instance exists.
            if (!IsProtocolSupported())
            {
                Status = RelayStatus.Incompatible;
            }
            else if (!IsProtocolConnected())
            {
                Status = RelayStatus.NotConnected;
            }
            else
            {
                Status = RelayStatus.Connected;
            }
        }

        protected virtual void OnProtocolUpdating()
        {
        }

        protected virtual void OnProtocolUpdated()
        {
        }

        protected virtual Task OnProtocolUpdatedAsync()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// By default, connected means the provider returned a non-null protocol; derived classes
        /// may tighten this.
        /// </summary>
        protected virtual bool IsProtocolConnected()
        {
            return !ReferenceEquals(_protocol, null);
        }

        private async void OnProtocolUpdated(object sender, EventArgs e)
        {
            // Runs before the field is replaced, so overrides still see the previous protocol
            // here.
            OnProtocolUpdating();
            _protocol = await _protocolProvider.CreateProtocolAsync();
            OnProtocolUpdated();
            await OnProtocolUpdatedAsync();
            // Status is recomputed only after both updated hooks finish, so the hooks see the new
            // Protocol while Status still holds the old value.
            UpdateProtocolStatus();
        }

        private bool IsProtocolSupported()
        {
            bool isProtocolSupported;
            // When the provider can't tell, support is assumed and Status depends only on
            // IsProtocolConnected.
            if (_protocolProvider.TryGetIsProtocolSupported(out isProtocolSupported))
            {
                return isProtocolSupported;
            }
            return true;
        }
    }
}
