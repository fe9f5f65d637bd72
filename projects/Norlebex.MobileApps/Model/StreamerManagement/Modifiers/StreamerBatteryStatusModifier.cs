using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Streamer;
using System;

namespace Norlebex.MobileApps.Model.StreamerManagement.Modifiers
{
    /// <summary>
    /// Modifier for streamer battery status properties.
    /// </summary>
    public sealed class StreamerBatteryStatusModifier : ConnectedRelayModifierBase<IStreamerBatteryStatusRelay>, IStreamerBatteryStatusModifier
    {
        #region Members

        private readonly IStreamerBatteryStatusRelay _streamerBatteryStatusRelay;
        /// <summary>
        /// The null instance is built with the parameterless constructor, so it has no relay and
        /// never receives status updates.
        /// </summary>
        private static readonly IStreamerBatteryStatusModifier NullInstanceBackingValue = new StreamerBatteryStatusModifier();

        #region Property backing values

        private bool _hasBatteryStatus;
        private BatteryState _batteryState;
        private int _batteryLevel;

        #endregion

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerBatteryStatusModifier"/> class.
        /// </summary>
        public StreamerBatteryStatusModifier()
        {
            // These are the defaults until the first status arrives; HasBatteryStatus stays false.
            _batteryState = BatteryState.Unknown;
            _batteryLevel = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamerBatteryStatusModifier"/> class.
        /// </summary>
        /// <param name="streamerBatteryStatusRelay">The streamer battery status relay.</param>
        public StreamerBatteryStatusModifier(IStreamerBatteryStatusRelay streamerBatteryStatusRelay)
            : base(streamerBatteryStatusRelay)
        {
            _streamerBatteryStatusRelay = Guard.ArgumentNotNull(streamerBatteryStatusRelay, nameof(streamerBatteryStatusRelay));
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Null instance.
        /// </summary>
        public static IStreamerBatteryStatusModifier NullInstance
        {
            get { return NullInstanceBackingValue; }
        }

        /// <summary>
        /// Gets the has battery status.
        /// </summary>
        /// <remarks>
        /// Returns false if no battery level is available, or the level is out of the defined range.
        /// </remarks>
        public bool HasBatteryStatus
        {
            get { return _hasBatteryStatus; }
        }

        /// <summary>
        /// Gets the battery state.
        /// </summary>
        public BatteryState BatteryState
        {
            get { return _batteryState; }
        }

        /// <summary>
        /// Gets the battery level in percent (0-100).
        /// </summary>
        public int BatteryLevel
        {
            get { return _batteryLevel; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Declares the new battery status.
        /// </summary>
        /// <param name="batteryStatus">Battery status.</param>
        public void DeclareBatteryStatus(BatteryStatus batteryStatus)
        {
            // Values declared from outside go through the same range check and update notification
            // as values fetched on connect.
            UpdateBatteryValues(batteryStatus);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Overridable method which gets invoked when the status has changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="relayStatus">New communication relay status.</param>
        protected override async void OnRelayStatusChanged(object sender, RelayStatus relayStatus)
        {
            if (relayStatus == RelayStatus.Connected)
            {
                try
                {
                    // This method is async void, so any exception other than RelayException is not
                    // caught here and escapes to the synchronization context.
                    var batteryStatus = await _streamerBatteryStatusRelay.GetBatteryStatusAsync();
                    UpdateBatteryValues(batteryStatus);
                }
                catch (RelayException communicationException)
                {
                    LogService.Log(this, LogSeverity.Error, "Error while sending GetBatteryStatus request: {0}", communicationException);
                }
            }

            // The base call refreshes IsAvailable. It runs only after the battery fetch finishes
            // or fails, so availability changes are raised after the new battery values.
            base.OnRelayStatusChanged(sender, relayStatus);
        }

        private void UpdateBatteryValues(BatteryStatus batteryStatus)
        {
            // This is set before the conversion on purpose. An out-of-range level clears it again
            // inside ConvertBatteryLevelToPercentage, so swapping these lines would leave it true
            // for invalid levels.
            _hasBatteryStatus = true;
            _batteryState = batteryStatus.BatteryState;
            _batteryLevel = ConvertBatteryLevelToPercentage(batteryStatus.BatteryLevel);

            NotifyModifierUpdated();
        }

        private int ConvertBatteryLevelToPercentage(int batteryLevel)
        {
            var minLevel = _streamerBatteryStatusRelay.BatteryLevelMinimum;
            var maxLevel = _streamerBatteryStatusRelay.BatteryLevelMaximum;

            // Both bounds are inclusive. A level equal to the minimum gives 0 and a level equal to
            // the maximum gives 100.
            if (batteryLevel < minLevel || batteryLevel > maxLevel)
            {
                LogService.Log(this, LogSeverity.Warning, "Received a battery level that was outside of the expected range of [{0}..{1}]: value was {2}", minLevel, maxLevel, batteryLevel);

                // The battery state from the same status is still stored even when the level is
                // rejected. Only the level is reported as 0 and the flag becomes false.
                _hasBatteryStatus = false;

                return 0;
            }

            // Maps the raw level linearly onto 0..100. For example, with a range of 0..4 a level
            // of 3 gives 3 / 4 * 100 = 75. With a range of 0..3 a level of 1 gives 33.33, which
            // rounds to 33.
            var batteryIntervalPercent = (double)(batteryLevel - minLevel) / (maxLevel - minLevel) * 100d;

            // Math.Round defaults to banker's rounding, so an exact 12.5 becomes 12 and 13.5
            // becomes 14.
            return (int)Math.Round(batteryIntervalPercent);
        }

        #endregion Private Methods
    }
}
