using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Internal;

namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// Implementation of the active programm state manager.
    /// </summary>
    public sealed class ActiveProgramStateManager : IActiveProgramStateManager
    {
        /// <summary>
        /// Number of steps used for adjusting the active program with a single notification.
        /// </summary>
        private const sbyte SingleStepAdjustment = 1;

        private readonly IVolumeNotificationRelay _volumeNotificationRelay;
        private readonly IDefaultAnalyticsLogger _analyticsLogger;
        private IModifiableProgram _activeProgram;

        /// <summary>
        /// Initialize an new instance of the <see cref="ActiveProgramStateManager"/> class.
        /// </summary>
        /// <param name="volumeNotificationRelay">Interface to the volume notification relay.</param>
        /// <param name="analyticsLogger">Analytics logger to log analytics events.</param>
        public ActiveProgramStateManager(IVolumeNotificationRelay volumeNotificationRelay, IDefaultAnalyticsLogger analyticsLogger)
        {
            // Both dependencies are checked before subscribing, so a half-built instance is never
            // attached to the relay.
            _analyticsLogger = Guard.ArgumentNotNull(analyticsLogger, "analyticsLogger");
            _volumeNotificationRelay = Guard.ArgumentNotNull(volumeNotificationRelay, "volumeNotificationRelay");

            // Volume notifications can arrive before OnActiveProgramChanged is first called; at
            // that point the active program is still null.
            RegisterForEvents();
        }

        /// <summary>
        /// Invoked when the active program is changed.
        /// </summary>
        /// <param name="activeProgram">New active program.</param>
        public void OnActiveProgramChanged(IModifiableProgram activeProgram)
        {
            // A null program is rejected, so once set, the active program is never cleared by this
            // method.
            _activeProgram = Guard.ArgumentNotNull(activeProgram, "activeProgram");
        }

        private void RegisterForEvents()
        {
            _volumeNotificationRelay.VolumeChanged += OnVolumeChanged;
        }

        private void OnVolumeChanged(object sender, Core.Common.Events.EventArgs<VolumeDirection> e)
        {
            // The active program needs to temporarily return an absolute output modifier allowing
            // the dsp to change the volume. This particular absolute output modifier also provides a switch
            // allowing the active program to declare the new absolute volume in response to the volume change.
            // Therefore, the instance needs to internal (helper) interface allowing to declare the
            // volume changes.
            var absoluteOutputModifier = _activeProgram == null ? null : _activeProgram.GetModifier<Modifiers.IAbsoluteOutputModifier>() as IAbsoluteOutputModifierInternal;
            // Programs without an absolute output modifier, or whose modifier lacks the internal
            // interface, ignore volume steps, and no analytics event is logged for them.
            if (absoluteOutputModifier == null)
            {
                return;
            }

            // Each device notification is exactly one step: an Up followed by a Down leaves the
            // declared level where it started.
            switch (e.Data)
            {
                case VolumeDirection.Up:
                    // The analytics event is logged before the level is declared, so it is
                    // recorded even if the declaration throws.
                    LogAnalyticEvent(AnalyticEventLabel.Increase);
                    absoluteOutputModifier.DeclareIncreaseVolume(SingleStepAdjustment);
                    break;
                case VolumeDirection.Down:
                    LogAnalyticEvent(AnalyticEventLabel.Decrease);
                    absoluteOutputModifier.DeclareDecreaseVolume(SingleStepAdjustment);
                    break;
                default:
                    // Unknown directions change nothing and log no analytics event.
                    LogService.Log(this, LogSeverity.Error, "Unknown volume direction of '{0}', ignoring", e.Data);
                    break;
            }
        }

        private void LogAnalyticEvent(AnalyticEventLabel label)
        {
            // Every device volume step is recorded as a relative accessory adjustment; only the
            // label differs between increase and decrease.
            _analyticsLogger.LogEvent(AnalyticEventCategory.AccessoryAdjustment, AnalyticEventAction.VolumeRelative, label);
        }
    }
}
