/*
 * Forwards battery status notifications from the streamer relay to the battery modifier of
 * whichever streamer is current. The constructor subscribes right away. Any notification that
 * arrives before OnCurrentStreamerChanged has supplied a streamer is dropped. A notification is
 * also dropped when the current streamer's battery modifier is not the concrete
 * StreamerBatteryStatusModifier. Only a status that was actually declared produces an analytics
 * event.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Streamer;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.Streamer;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;

namespace Norlebex.MobileApps.Model.StreamerManagement
{
    public sealed class CurrentStreamerStateManager : ICurrentStreamerStateManager
    {
        private readonly IStreamerBatteryNotificationRelay _streamerBatteryNotificationRelay;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private IStreamer _currentStreamer;

        public CurrentStreamerStateManager(
            IStreamerBatteryNotificationRelay streamerBatteryNotificationRelay,
            IDefaultAnalyticsLogger analyticsLogger)
        {
            _streamerBatteryNotificationRelay = Guard.ArgumentNotNull(streamerBatteryNotificationRelay, "streamerBatteryNotificationRelay");
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");

            RegisterForEvents();
        }

        /// <summary>
        /// Replaces the target of later battery notifications. Passing null throws and leaves the
        /// previous streamer in place.
        /// </summary>
        public void OnCurrentStreamerChanged(IStreamer currentStreamer)
        {
            _currentStreamer = Guard.ArgumentNotNull(currentStreamer, "currentStreamer");
        }

        private void RegisterForEvents()
        {
            _streamerBatteryNotificationRelay.BatteryStatusChanged += OnBatteryStatusChanged;
        }

        private void OnBatteryStatusChanged(object sender, Core.Common.Events.EventArgs<BatteryStatus> e)
        {
            if (_currentStreamer == null)
            {
                return;
            }

            // DeclareBatteryStatus lives on the concrete class, so the interface result is
            // downcast. The null instance or another implementation fails the cast and is skipped
            // silently.
            var batteryStatusModifier = _currentStreamer.GetModifier<IStreamerBatteryStatusModifier>() as StreamerBatteryStatusModifier;

            if (batteryStatusModifier == null)
            {
                return;
            }

            // The analytics event is logged after the status is applied, and only on this path.
            batteryStatusModifier.DeclareBatteryStatus(e.Data);

            LogBatteryStatusChangedEvent();
        }

        private void LogBatteryStatusChangedEvent()
        {
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryNotification, AnalyticEventAction.Battery, AnalyticEventLabel.None);
        }
    }
}
