/*
 * Translates connection service activity into overridable hooks for subclasses. A change of the
 * connection state property, or an explicit CheckConnectionState call, maps the current state to
 * OnConnectionLost or OnConnectionRestored. Connection failures are forwarded with their failure
 * data to OnConnectionFailed. The base class never reads the pause flag; it only exposes it to
 * subclasses through IsPaused.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Model.Communication;
using System.ComponentModel;

namespace Norlebex.MobileApps.UserInterface.Services
{
    public abstract class ConnectionNotificationServiceBase : IConnectionNotificationService
    {
        private readonly IConnectionService _connectionService;

        private bool _isPaused;

        protected ConnectionNotificationServiceBase(IConnectionService connectionService)
        {
            _connectionService = Guard.ArgumentNotNull(connectionService, "connectionService");

            _connectionService.Settings.PropertyChanged += OnConnectionServicePropertyChanged;
            _connectionService.ConnectionFailed += OnConnectionFailed;
        }

        protected virtual void OnConnectionLost()
        { }

        protected virtual void OnConnectionRestored()
        { }

        protected virtual void OnConnectionFailed(ConnectionFailure connectionFailure)
        { }

        protected bool IsPaused
        {
            get { return _isPaused; }
        }

        /// <summary>
        /// Lets callers evaluate the current state on demand without waiting for a property change.
        /// </summary>
        public void CheckConnectionState()
        {
            UpdateForConnectionStateChange();
        }

        public void PauseAllNotifications()
        {
            _isPaused = true;
        }

        public void ResumeAllNotifications()
        {
            _isPaused = false;
        }

        private void OnConnectionServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on the settings are ignored; the property name is matched as
            // a literal string.
            if (e.PropertyName == "ConnectionState")
            {
                UpdateForConnectionStateChange();
            }
        }

        private void OnConnectionFailed(object sender, EventArgs<ConnectionFailure> e)
        {
            OnConnectionFailed(e.Data);
        }

        private void UpdateForConnectionStateChange()
        {
            // No previous state is kept, so each call reports again. Disconnected and NotConnected
            // both count as lost, Connected counts as restored, and any other state calls neither
            // hook.
            if (_connectionService.Settings.ConnectionState == DeviceConnectionState.Disconnected ||
                _connectionService.Settings.ConnectionState == DeviceConnectionState.NotConnected)
            {
                OnConnectionLost();
            }
            else if (_connectionService.Settings.ConnectionState == DeviceConnectionState.Connected)
            {
                OnConnectionRestored();
            }
        }
    }
}
