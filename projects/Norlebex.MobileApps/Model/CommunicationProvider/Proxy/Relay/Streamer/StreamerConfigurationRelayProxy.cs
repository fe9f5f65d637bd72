using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Provider;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Infrastructure.Proxy;
using Norlebex.MobileApps.Model.Streamer.Configuration;
using Norlebex.MobileApps.ProductCatalog.Streamer;

namespace Norlebex.MobileApps.Model.CommunicationProvider.Proxy.Relay.Streamer
{
    /// <summary>
    /// Transparently retrieves the <see cref="IStreamerConfigurationRelay"/> from the active communication provider.
    /// Implements buffering and event translation.
    /// </summary>
    public sealed class StreamerConfigurationRelayProxy : RelayProxyBase<IStreamerConfigurationRelay>, IStreamerConfigurationRelay
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerConfigurationRelayProxy" /> class.
        /// </summary>
        /// <param name="communicationProviderManager">The communication provider manager.</param>
        public StreamerConfigurationRelayProxy(IActiveCommunicationProvider communicationProviderManager)
            : base(communicationProviderManager, p => p.RelayProvider.StreamerRelayProvider.StreamerConfigurationRelay)
        {
            // This is the only event forwarded from the streamer configuration relay. The lambdas
            // resolve Subject at the time they run, so the subscription moves with the active
            // provider.
            ProxyEvent(
                h => Subject.KeyLockStatusChanged += h,
                h => Subject.KeyLockStatusChanged -= h,
                OnKeyLockStatusChanged);
        }

        /// <summary>
        /// Checks if the streamer device is configurable.
        /// </summary>
        /// <returns></returns>
        public Task<bool> IsConfigurableAsync()
        {
            // This and the members below forward to the relay current at call time and add no
            // logic of their own. Any validation or failure comes from that relay.
            return Subject.IsConfigurableAsync();
        }

        /// <summary>
        /// Persists the configuration so that it's available even after the device reboots
        /// </summary>
        /// <returns></returns>
        public Task SaveConfigurationAsync()
        {
            // Settings made through the setters below are passed to the relay one call at a time.
            // This call is forwarded in the same way and is not issued automatically by any of
            // them.
            return Subject.SaveConfigurationAsync();
        }

        /// <summary>
        /// Starts the device pairing mode.
        /// </summary>
        /// <returns></returns>
        public Task StartPairingModeAsync()
        {
            return Subject.StartPairingModeAsync();
        }

        /// <summary>
        /// Sets the predefined dial number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public Task SetPredefinedDialNumberAsync(string number)
        {
            // The number string is passed through unchanged. Empty or null values are left for the
            // relay to handle.
            return Subject.SetPredefinedDialNumberAsync(number);
        }

        /// <summary>
        /// Gets the predefined dial number.
        /// </summary>
        /// <returns></returns>
        public Task<string> GetPredefinedDialNumberAsync()
        {
            return Subject.GetPredefinedDialNumberAsync();
        }

        /// <summary>
        /// Sets the alert mode.
        /// </summary>
        /// <param name="alertMode">The alert mode.</param>
        /// <returns></returns>
        public Task SetAlertModeAsync(AlertMode alertMode)
        {
            return Subject.SetAlertModeAsync(alertMode);
        }

        /// <summary>
        /// Gets the alert mode.
        /// </summary>
        /// <returns></returns>
        public Task<AlertMode> GetAlertModeAsync()
        {
            return Subject.GetAlertModeAsync();
        }

        /// <summary>
        /// Sets the voice alert level.
        /// </summary>
        /// <param name="alertLevel">The alert level.</param>
        /// <returns></returns>
        public Task SetVoiceAlertLevelAsync(VoiceAlertLevel alertLevel)
        {
            return Subject.SetVoiceAlertLevelAsync(alertLevel);
        }

        /// <summary>
        /// Gets the voice alert level.
        /// </summary>
        /// <returns></returns>
        public Task<VoiceAlertLevel> GetVoiceAlertLevelAsync()
        {
            return Subject.GetVoiceAlertLevelAsync();
        }

        /// <summary>
        /// Sets the voice alert language.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        public Task SetVoiceAlertLanguageAsync(VoiceAlertLanguage language)
        {
            return Subject.SetVoiceAlertLanguageAsync(language);
        }

        /// <summary>
        /// Gets the voice alert language.
        /// </summary>
        /// <returns></returns>
        public Task<VoiceAlertLanguage> GetVoiceAlertLanguageAsync()
        {
            return Subject.GetVoiceAlertLanguageAsync();
        }

        /// <summary>
        /// A single flag both enables and disables caller ID. IsCallerIdEnabledAsync reads the
        /// state back.
        /// </summary>
        public Task EnableCallerIdAsync(bool enable)
        {
            return Subject.EnableCallerIdAsync(enable);
        }

        public Task<bool> IsCallerIdEnabledAsync()
        {
            return Subject.IsCallerIdEnabledAsync();
        }

        /// <summary>
        /// True locks the buttons and false unlocks them. AreButtonsLockedAsync reads the state
        /// back.
        /// </summary>
        public Task LockButtonsAsync(bool lockButtons)
        {
            return Subject.LockButtonsAsync(lockButtons);
        }

        /// <summary>
        /// The function is set per button, so each StreamerButton needs its own call.
        /// </summary>
        public Task SetButtonDialFunctionAsync(DialingFunction function, StreamerButton button)
        {
            return Subject.SetButtonDialFunctionAsync(function, button);
        }

        public Task<DialingFunction> GetButtonDialFunctionAsync(StreamerButton button)
        {
            return Subject.GetButtonDialFunctionAsync(button);
        }

        /// <summary>
        /// This is per button like the dial function, but it is a separate setting with its own
        /// getter.
        /// </summary>
        public Task SetButtonDuringCallFunctionAsync(DuringCallFunction function, StreamerButton button)
        {
            return Subject.SetButtonDuringCallFunctionAsync(function, button);
        }

        public Task<DuringCallFunction> GetButtonDuringCallFunctionAsync(StreamerButton button)
        {
            return Subject.GetButtonDuringCallFunctionAsync(button);
        }

        public Task<bool> AreButtonsLockedAsync()
        {
            return Subject.AreButtonsLockedAsync();
        }

        /// <summary>
        /// This event carries no data. Listeners must query AreButtonsLockedAsync to learn the new
        /// state.
        /// </summary>
        public event System.EventHandler KeyLockStatusChanged;

        /// <summary>
        /// The event is re-raised with this proxy as sender, so listeners keep one stable source
        /// across provider switches.
        /// </summary>
        private void OnKeyLockStatusChanged(object sender, System.EventArgs e)
        {
            KeyLockStatusChanged.Notify(this, e);
        }

        #region IRelay mapping

        /// <summary>
        /// Gets the status of the proxied Getter.
        /// </summary>
        RelayStatus IRelay.Status
        {
            // The IRelay status is the proxy's own status from the base class.
            get { return Status; }
        }

        /// <summary>
        /// Occurs when the status of the Getter has changed.
        /// </summary>
        event EventHandler<EventArgs<RelayStatus>> IRelay.StatusChanged
        {
            // Handlers are stored on the base event and survive changes of the active provider.
            add
            {
                StatusChanged += value;
            }
            // Removal uses the same base event that add used.
            remove
            {
                StatusChanged -= value;
            }
        }

        #endregion IRelay mapping
    }
}
