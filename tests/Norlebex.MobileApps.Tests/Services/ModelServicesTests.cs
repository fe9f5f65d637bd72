/*
 * Exercises the model services that the remote's screens drive: toggle program selection, per-side
 * absolute volume, streaming program activation, the fitting summary and the discovery timeout.
 * Most tests start an app, open the demo remote with DemoRemote.Open, execute a service command on
 * the UI thread through DemoRemote.Run, and then wait for the service's settings to show the
 * change. Two tests skip the app and build a service directly over a small hand-written class: an
 * ActiveProgramStateManager fed a volume event, and a FittingSummaryService over a fixed fitted
 * pair. The discovery test registers its own pairing configuration in the container before it
 * resolves the pairing service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.HiFeature;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.Analytics;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Configuration;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Tests.Helpers;
using Xunit;

namespace Norlebex.MobileApps.Tests.Services
{
    /// <summary>The model services the remote's screens use, over the demo provider.</summary>
    [Collection(AppCollection.Name)]
    public class ModelServicesTests
    {
        /// <summary>
        /// Pairing configuration with a two-second accessory discovery timeout, so the timeout test
        /// ends within seconds once nothing has been found.
        /// </summary>
        internal sealed class ShortDiscoveryTimeout : IPairingConfiguration
        {
            public TimeSpan AccessoryDiscoveryTimeout => TimeSpan.FromSeconds(2);
        }

        /// <summary>
        /// Fitting data manager that reports a binaural fitting of two hearing aids, both with the
        /// given label and with no programs or features. Its data is fixed: HasFittingData is
        /// always true, and the empty event accessors drop every handler, so no change is ever
        /// signalled.
        /// </summary>
        private sealed class FittedPair : IFittingDataManager
        {
            public FittedPair(PrivateLabel label)
            {
                HiFittingDescriptions = new SideCollection<IHiFittingDescription>(Hi(Side.Left, label), Hi(Side.Right, label));
            }

            public bool HasFittingData => true;
            public IFittingDescription FittingDescription { get; } = new FittingDescription("Fitting", new Version(1, 0), DateTime.Now, Sides.Both, HiAssignmentType.Binaural);
            public ISideCollection<IHiFittingDescription> HiFittingDescriptions { get; }
            public ISideCollection<IEnumerable<IHiFeature>> GlobalFeatures { get; } = new SideCollection<IEnumerable<IHiFeature>>(new IHiFeature[0], new IHiFeature[0]);
            public event EventHandler<EventArgs<bool>> FittingDataChanged { add { } remove { } }

            private static IHiFittingDescription Hi(Side side, PrivateLabel label) =>
                new HiFittingDescription(side, "HI", new Version(1, 0), label, new IFittedToggleProgram[0], new IFittedStreamingProgram[0], new IHiFeature[0]);
        }

        [Fact]
        public void ToggleProgramsSwitchToTheChosenOneAndToTheNextWrappingAround()
        {
            using (new Helpers.App())
            {
                DemoRemote.Open();
                var programs = Helpers.App.Resolve<IToggleProgramSelectionService>();
                Func<string> active = () => programs.Settings.ActiveProgram?.Name;
                // The demo fitting starts on Automatic. Waiting for it shows that the startup
                // program was declared when DemoRemote.Open started the remote's view model.
                Helpers.App.WaitFor(() => active() == "Automatic", "startup program");

                var music = programs.Settings.AvailablePrograms.Single(p => p.Name == "Music");
                DemoRemote.Run(() => programs.SetActiveProgramCommand.Execute(music));
                Helpers.App.WaitFor(() => active() == "Music", "chosen program");
                // Music is third of the demo's four programs (Automatic, Speech in noise, Music,
                // CROS), so the next one is CROS, the last.
                DemoRemote.Run(() => programs.MoveToNextToggleProgramCommand.Execute(null));
                Helpers.App.WaitFor(() => active() == "CROS", "next program");
                // Moving on from CROS, the last program, must wrap around to Automatic, the first.
                DemoRemote.Run(() => programs.MoveToNextToggleProgramCommand.Execute(null));
                Helpers.App.WaitFor(() => active() == "Automatic", "the first program after the last");
            }
        }

        /// <summary>
        /// Serves as both the volume relay and the analytics logger that ActiveProgramStateManager
        /// takes. It always reports a connected relay and ignores every analytics call. Press
        /// raises VolumeChanged directly, as a button pressed on a hearing aid would.
        /// </summary>
        private sealed class HearingAidVolumeButtons : IVolumeNotificationRelay, IDefaultAnalyticsLogger
        {
            public RelayStatus Status => RelayStatus.Connected;
            public event EventHandler<EventArgs<RelayStatus>> StatusChanged { add { } remove { } }
            public event EventHandler<EventArgs<VolumeDirection>> VolumeChanged;
            public void Press(VolumeDirection direction) => VolumeChanged?.Invoke(this, new EventArgs<VolumeDirection>(direction));

            public bool IsValid => true;
            public void LogEvent(AnalyticEventCategory category, AnalyticEventAction action, AnalyticEventLabel label, IReadOnlyDictionary<uint, string> customDimensions = null) { }
            public void LogTiming(AnalyticEventCategory category, AnalyticEventAction name, AnalyticEventLabel label, long value, IReadOnlyDictionary<uint, string> customDimensions = null) { }
            public void LogException(string description, Exception exception) { }
            public void LogFatalException(string description, Exception exception) { }
        }

        [Fact]
        public void AVolumeButtonPressedOnTheHearingAidBeforeAnyProgramIsActiveIsIgnored()
        {
            var buttons = new HearingAidVolumeButtons();
            new ActiveProgramStateManager(buttons, buttons);
            // There is no assertion: the test passes only if raising the volume event while no
            // program is active throws nothing.
            buttons.Press(VolumeDirection.Up);
        }

        [Fact]
        public void TheVolumeOfOneSideMovesByStepsAndStopsAtItsLimits()
        {
            using (new Helpers.App())
            {
                DemoRemote.Open();
                var volume = Helpers.App.Resolve<IAbsoluteVolumeService>();
                var (left, right) = (volume.GetSettings(Side.Left), volume.GetSettings(Side.Right));
                // The demo's left volume starts at step 0 in a range of -8 to 8.
                Assert.Equal((-8, 0, 8), (left.MinimumStep, left.CurrentStep, left.MaximumStep));

                DemoRemote.Run(() => volume.IncreaseVolumeCommand.Execute(ActionSide.Left));
                Helpers.App.WaitFor(() => left.CurrentStep == 1, "one step up");
                // From step 1, seven steps remain to the maximum, so twenty presses overshoot by
                // thirteen. The extra presses must leave the step at 8, not past it.
                for (var i = 0; i < 20; i++)
                {
                    DemoRemote.Run(() => volume.IncreaseVolumeCommand.Execute(ActionSide.Left));
                }

                Helpers.App.WaitFor(() => left.CurrentStep == 8, "up to the maximum");
                // At the maximum, the command itself reports that it cannot run for that side.
                Assert.False(volume.IncreaseVolumeCommand.CanExecute(ActionSide.Left));

                // From 8, sixteen presses reach -8, and the other four must be absorbed at the
                // minimum.
                for (var i = 0; i < 20; i++)
                {
                    DemoRemote.Run(() => volume.DecreaseVolumeCommand.Execute(ActionSide.Left));
                }

                Helpers.App.WaitFor(() => left.CurrentStep == -8, "down to the minimum");
                Assert.False(volume.DecreaseVolumeCommand.CanExecute(ActionSide.Left));
                // Only the left side was commanded, so the right side's step must still be 0.
                Assert.Equal(0, right.CurrentStep);
            }
        }

        [Fact]
        public void AStreamingProgramActivatesPausesAndResumes()
        {
            using (new Helpers.App())
            {
                DemoRemote.Open();
                var streaming = Helpers.App.Resolve<IStreamingProgramSelectionService>();
                var settings = streaming.Settings;
                // The streaming programs become available only after the connection, so the test
                // waits for them.
                Helpers.App.WaitFor(() => settings.AvailablePrograms.Any(), "streaming programs");
                Assert.False(settings.HasActiveOrPausedProgram);

                var program = settings.AvailablePrograms.First();
                DemoRemote.Run(() => streaming.SetActiveProgramCommand.Execute(program));
                // ActiveProgram must be the same program object that was chosen, not just one with
                // the same name.
                Helpers.App.WaitFor(() => settings.HasActiveProgram && settings.ActiveProgram == program, "streaming active");
                DemoRemote.Run(() => streaming.PauseStreamingProgramCommand.Execute(null));
                // A paused program counts as paused but not active, and resuming reverses both
                // flags.
                Helpers.App.WaitFor(() => settings.HasPausedProgram && !settings.HasActiveProgram, "streaming paused");
                DemoRemote.Run(() => streaming.ResumeStreamingProgramCommand.Execute(null));
                Helpers.App.WaitFor(() => settings.HasActiveProgram && !settings.HasPausedProgram, "streaming resumed");
            }
        }

        [Fact]
        public void TheFittingSummaryReportsNoSideWithoutFittingAndBothSidesOfTheDemoFitting()
        {
            using (new Helpers.App())
            {
                // The settings are read before the remote is opened, while no fitting exists, and
                // the same object is then expected to update in place.
                var summary = Helpers.App.Resolve<IFittingSummaryService>().Settings;
                Assert.False(summary.IsValid);
                Assert.Equal(Sides.NotSet, summary.HearingInstrumentSides);

                DemoRemote.Open();
                Helpers.App.WaitFor(() => summary.IsValid, "fitting summary");
                Assert.Equal(Sides.Both, summary.HearingInstrumentSides);
                Assert.False(summary.IsCrosSystem);
                Assert.False(summary.AreHearingInstrumentsIncompatible);
            }
        }

        [Fact]
        public void TheFittingSummaryOfHearingAidsWithAnUnknownLabelReportsTheLabelUnknown()
        {
            // Built with no app over FittedPair. Because HasFittingData is true, the summary is
            // valid as soon as it is created.
            var summary = new FittingSummaryService(new FittedPair(PrivateLabel.Unknown)).Settings;
            Assert.True(summary.IsValid);
            Assert.Equal(Sides.Both, summary.HearingInstrumentSides);
            // Both hearing aids carry the Unknown label, so the label that applies to both sides
            // is Unknown.
            Assert.Equal(PrivateLabel.Unknown, summary.PrivateLabelSideAgnostic);
        }

        [Fact]
        public void ADiscoveryThatFindsNothingInTimeStopsAndRaisesTheTimeout()
        {
            using (new Helpers.App())
            {
                ((IContainerRegistration)CompositionRoot.Container).RegisterSingletonInstance<IPairingConfiguration>(new ShortDiscoveryTimeout());
                // The short-timeout configuration is registered before this resolve, and the test
                // expects the pairing service to use its two seconds. Demo mode is never enabled
                // here, so discovery has nothing to find.
                var pairing = Helpers.App.Resolve<IPairingService>();
                // The handler is attached before discovery starts, so the first timeout cannot be
                // missed. The count also shows that exactly one timeout was raised.
                var timeouts = 0;
                pairing.DiscoveryTimeoutExceeded += (sender, e) => timeouts++;

                DemoRemote.Run(() => pairing.StartDiscoveryCommand.Execute(null));
                // Checked at once after the command, well before the two seconds run out.
                Assert.True(pairing.Settings.IsDiscovering);
                Helpers.App.WaitFor(() => timeouts == 1, "discovery timeout");
                Assert.False(pairing.Settings.IsDiscovering);
                Assert.Empty(pairing.Settings.DiscoveredDevices);
                // After the timeout, the discovery command must be available again.
                Assert.True(pairing.StartDiscoveryCommand.CanExecute(null));
            }
        }
    }
}
