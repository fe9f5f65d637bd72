/*
 * Keeps a single StreamerStatusSettings object in step with the current streamer and its battery
 * status modifier. SettingsUpdated is raised only when a value has really changed. A change of the
 * current streamer, and any of the three battery modifier manager events, run UpdateSettings,
 * which recomputes validity, product info and the three battery values. The streaming enabled and
 * disabled events take a separate path that touches only the IsStreamingEnabled flag. The
 * constructor subscribes to these events and then fills the settings once, so they hold real
 * values from the start.
 */
using System.Diagnostics.CodeAnalysis;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Core.Audiological.Presentation.Services;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// This service encapsulates the <see cref="IStreamer"/> state and provides a <see cref="IStreamerStatusSettings"/> object
    /// that represents the status of the current streamer to the presentation services.
    /// </summary>
    /// <seealso cref="Norlebex.MobileApps.Core.Audiological.Presentation.Services.ISettingsService{Norlebex.MobileApps.ModelServices.IStreamerStatusSettings}" />
    public sealed class StreamerStatusService : IStreamerStatusService
    {
        private readonly IStreamerManager _streamerManager;
        private readonly IStreamerModifierManager<IStreamerBatteryStatusModifier> _batteryStatusModifierManager;
        /// <summary>
        /// One settings instance lives as long as the service; Settings returns this same object,
        /// so consumers see its values change in place.
        /// </summary>
        private readonly StreamerStatusSettings _settings = new StreamerStatusSettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerStatusService"/> class.
        /// </summary>
        public StreamerStatusService(IStreamerManager streamerManager, IModifierManagerFactory modifierManagerFactory)
        {
            _streamerManager = Guard.ArgumentNotNull(streamerManager, nameof(streamerManager));
            Guard.ArgumentNotNull(modifierManagerFactory, nameof(modifierManagerFactory));

            // This manager follows whichever streamer is current, and its Modifier is read again
            // on every update instead of being cached here.
            _batteryStatusModifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerBatteryStatusModifier>();

            // A new current streamer triggers a full recompute of all the streamer values.
            _streamerManager.CurrentStreamerChanged += OnStreamerManagerChanged;
            // Streaming enabled and disabled change only the IsStreamingEnabled flag and leave
            // battery and product info alone.
            _streamerManager.StreamingEnabled += OnStreamingEnabled;
            _streamerManager.StreamingDisabled += OnStreamingDisabled;

            // All three battery modifier events run the same full refresh.
            _batteryStatusModifierManager.ModifierChanged += OnModifiersChanged;
            _batteryStatusModifierManager.ModifierUpdated += OnModifierUpdated;
            _batteryStatusModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;

            // This is the initial fill; without it Settings would keep its field defaults until
            // the first event arrived.
            UpdateSettings();
        }

        /// <summary>
        /// Gets the settings object that represents the current streamer.
        /// </summary>
        /// <value>
        /// The streamer status settings.
        /// </value>
        public IStreamerStatusSettings Settings => _settings;

        /// <summary>
        /// Occurs when the settings were updated (and notification shall be sent).
        /// </summary>
        public event System.EventHandler SettingsUpdated;

        private void OnModifiersChanged(object sender, System.EventArgs e)
        {
            UpdateSettings();
        }

        private void OnModifierIsAvailableChanged(object sender, System.EventArgs eventArgs)
        {
            UpdateSettings();
        }

        private void OnModifierUpdated(object sender, System.EventArgs eventArgs)
        {
            UpdateSettings();
        }

        private void OnStreamerManagerChanged(object sender, EventArgs<IStreamer> e)
        {
            UpdateSettings();
        }

        private void OnStreamingEnabled(object sender, System.EventArgs e)
        {
            UpdateSettingsIsStreamingEnabled(true);
        }

        private void OnStreamingDisabled(object sender, System.EventArgs e)
        {
            UpdateSettingsIsStreamingEnabled(false);
        }

        /// <summary>
        /// Updates the state settings properties with the values of the current streamer.
        /// </summary>
        private void UpdateSettings()
        {
            // The modifier is read once, so all three battery values come from the same instance.
            var batteryStatusModifier = _batteryStatusModifierManager.Modifier;

            // Validity is derived from whether the current streamer has a DeviceDescriptor; the
            // other four values are copied as they are.
            var isUpdated = _settings.Update(
                _streamerManager.CurrentStreamer.DeviceDescriptor != null,
                _streamerManager.CurrentStreamer.ProductInfo,
                batteryStatusModifier.HasBatteryStatus,
                batteryStatusModifier.BatteryState,
                batteryStatusModifier.BatteryLevel);

            // Update reports true if any one of its five values changed, so a single
            // SettingsUpdated goes out per call, never one per property.
            if (isUpdated)
            {
                SettingsUpdated.Notify(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// StreamerStatusSettings starts with IsStreamingEnabled set to true, so a first enabled
        /// event changes nothing and sends no notification, while a first disabled event does.
        /// </summary>
        private void UpdateSettingsIsStreamingEnabled(bool isStreamingEnabled)
        {
            var isUpdated = _settings.UpdateIsStreamingEnabled(isStreamingEnabled);

            if (isUpdated)
            {
                SettingsUpdated.Notify(this, System.EventArgs.Empty);
            }
        }
    }
}
