/*
 * Keeps one StreamerStatusSettings object in step with the current streamer and its battery status
 * modifier, and raises SettingsUpdated only when an update changes a value. Changes to the current
 * streamer and to the battery modifier re-read the full state through UpdateSettings. Streaming
 * enabled and disabled events touch only the IsStreamingEnabled flag. The constructor subscribes
 * to every event first and then runs one initial UpdateSettings, so the settings match the state
 * at construction.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary>
    /// Implementation of <see cref="IStreamerStatusService"/>.
    /// </summary>
    public sealed class StreamerStatusService : IStreamerStatusService
    {
        private readonly IStreamerManager _streamerManager;
        private readonly IStreamerModifierManager<IStreamerBatteryStatusModifier> _batteryStatusModifierManager;
        /// <summary>
        /// Owned by this service and handed to callers as IStreamerStatusSettings. Its
        /// IsStreamingEnabled flag starts as true.
        /// </summary>
        private readonly StreamerStatusSettings _settings = new StreamerStatusSettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerStatusService"/> class.
        /// </summary>
        /// <param name="streamerManager">The streamer manager.</param>
        /// <param name="modifierManagerFactory">The factory providing instances of modifier managers.</param>
        public StreamerStatusService(IStreamerManager streamerManager, IModifierManagerFactory modifierManagerFactory)
        {
            _streamerManager = Guard.ArgumentNotNull(streamerManager, "streamerManager");
            // The factory is only checked, not stored; it is used once to create the battery
            // status manager.
            Guard.ArgumentNotNull(modifierManagerFactory, "modifierManagerFactory");

            _batteryStatusModifierManager = modifierManagerFactory.CreateCurrentStreamerModifierManager<IStreamerBatteryStatusModifier>();

            _streamerManager.CurrentStreamerChanged += OnStreamerManagerChanged;
            _streamerManager.StreamingEnabled += OnStreamingEnabled;
            _streamerManager.StreamingDisabled += OnStreamingDisabled;
            _batteryStatusModifierManager.ModifierChanged += OnModifiersChanged;
            _batteryStatusModifierManager.ModifierUpdated += OnModifierUpdated; 
            _batteryStatusModifierManager.ModifierIsAvailableChanged += OnModifierIsAvailableChanged;
            // The initial sync does not touch IsStreamingEnabled. That flag keeps its starting
            // value of true until a StreamingEnabled or StreamingDisabled event arrives.
            UpdateSettings();
        }

        /// <see cref="ISettingsService{TSettings}.Settings"/>
        public IStreamerStatusSettings Settings
        {
            get { return _settings; }
        }

        /// <see cref="ISettingsService{TSettings}.SettingsUpdated"/>
        public event EventHandler SettingsUpdated;

        private void OnModifiersChanged(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        private void OnModifierIsAvailableChanged(object sender, EventArgs eventArgs)
        {
            UpdateSettings();
        }

        private void OnModifierUpdated(object sender, EventArgs eventArgs)
        {
            UpdateSettings();
        }

        private void OnStreamerManagerChanged(object sender, EventArgs<IStreamer> e)
        {
            UpdateSettings();
        }

        /// <summary>
        /// Streaming events change only IsStreamingEnabled and leave validity, product info and
        /// battery values as they were.
        /// </summary>
        private void OnStreamingEnabled(object sender, EventArgs e)
        {
            UpdateSettingsIsStreamingEnabled(true);
        }

        private void OnStreamingDisabled(object sender, EventArgs e)
        {
            UpdateSettingsIsStreamingEnabled(false);
        }

        private void UpdateSettings()
        {
            // The current streamer and the modifier are read fresh on every call, so both must be
            // non-null whenever a subscribed event fires.
            var batteryStatusModifier = _batteryStatusModifierManager.Modifier; 
            // The settings count as valid exactly when the current streamer has a device
            // descriptor. With no descriptor, the settings are marked invalid but still take the
            // product info and battery values passed here.
            if (_settings.Update(_streamerManager.CurrentStreamer.DeviceDescriptor != null, 
                _streamerManager.CurrentStreamer.ProductInfo,
                batteryStatusModifier.HasBatteryStatus,
                batteryStatusModifier.BatteryState, 
                batteryStatusModifier.BatteryLevel))
            {
                // SettingsUpdated is raised only if Update reports a change in validity, product
                // info or a battery value, so repeated events with unchanged state raise nothing.
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }

        private void UpdateSettingsIsStreamingEnabled(bool isStreamingEnabled)
        {
            if (_settings.UpdateIsStreamingEnabled(isStreamingEnabled))
            {
                SettingsUpdated.Notify(this, EventArgs.Empty);
            }
        }
    }
}
