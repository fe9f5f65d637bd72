using System;
using Android.App;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.Library.IoC;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Configuration;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.Tests.Services;
using Norlebex.Wap.Papi.Protocols;
using Xunit;
using EndUserProgramId = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId;

namespace Norlebex.MobileApps.Tests.App
{
    /// <summary>The jobs over the real accessory path: the app pairs with the stand-in streamer and drives it.</summary>
    [Collection(AppCollection.Name)]
    public class StreamerTests
    {
        /// <summary>
        /// Side-selection button ids; a volume or mute click acts on the side chosen last, as
        /// TheRemoteChangesTheStreamersProgramVolumePerSideAndMute relies on.
        /// </summary>
        private const string Left = "remoteControlAdvanced_sideSelectionControl_leftButton_sideSelectionButton";
        private const string Right = "remoteControlAdvanced_sideSelectionControl_rightButton_sideSelectionButton";
        /// <summary>
        /// ALostConnectionIsNotifiedAndOpenedAgain waits for this banner text to appear and later
        /// to disappear.
        /// </summary>
        private const string ConnectionLost = "The connection to your streamer was lost.";

        [Fact]
        public void PairingConnectsTheStreamerAndTheRemoteShowsItsActiveProgram() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();

                Assert.True(app.Streamer.IsConnected);
                Assert.Equal(EndUserProgramId.Auto, app.Streamer.GetActiveProgram(Side.Left));
                Helpers.App.WaitFor(() => Title == "Automatic", "the streamer's active program as title");
            }
        });

        [Fact]
        public void PairingAgainWhileConnectedEndsOnTheRemote() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                // Three rounds of re-pairing from the app settings while connected. Connect first
                // waits for the pairing introduction and ends on the remote, so each round must be
                // back on the remote before the next menu click.
                for (var i = 0; i < 3; i++)
                {
                    Helpers.App.Menu("RemoteControlMenuItemSettings");
                    Helpers.App.Click("Settings_AppSettingsButton");
                    Helpers.App.Click("AppSettings_PairStreamerButton");
                    Connect();
                }

                Helpers.App.WaitFor(() => app.Streamer.IsConnected, "the streamer connected again");
            }
        });

        [Fact]
        public void BackFromTheSearchAndConnectAgainListsTheStreamerAgain() => Isolated.Run(() =>
        {
            using (new Helpers.App(streamer: true))
            {
                // an inquiry as long as a phone's: the second search starts while the first one's would still run
                AndroidHost.BluetoothDiscoveryDuration = TimeSpan.FromSeconds(12);
                // Back from the discovery screen must return to the pairing instructions, where
                // the second Search begins, and the streamer must be listed again.
                Helpers.App.Click("introduction_start_button");
                Helpers.App.Click("ok_button");
                Helpers.App.WaitForScreen("PairingIntroductionActivity");
                Helpers.App.Click("ContinueButton");
                Search();
                AndroidHost.Back();
                Search();
            }
        });

        [Fact]
        public void BackOnTheNoStreamerFoundMessageSearchesAgain() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                ((IContainerRegistration)CompositionRoot.Container).RegisterSingletonInstance<IPairingConfiguration>(new ModelServicesTests.ShortDiscoveryTimeout());
                // The pairing configuration registered just above is in place before any pairing
                // screen opens. Helpers.App gets no streamer here, so the search finds nothing.
                Helpers.App.Click("introduction_start_button");
                Helpers.App.Click("ok_button");
                Helpers.App.WaitForScreen("PairingIntroductionActivity");
                Helpers.App.Click("ContinueButton");
                Helpers.App.WaitForScreen("PairingInstructionsActivity");
                Helpers.App.Click("PairingInstructions_ConnectButton");
                Helpers.App.WaitForScreen("AccessoryDiscoveryActivity");
                var pairing = Helpers.App.Resolve<IPairingService>();
                // Exactly one dialog with discovery stopped marks the no-streamer message. Back
                // must close it, with the count at 0, and start a new discovery on the same
                // screen.
                Helpers.App.WaitFor(() => AndroidHost.ShownDialogs.Count == 1 && !pairing.Settings.IsDiscovering, "the message that no streamer was found");

                AndroidHost.Back();
                Helpers.App.WaitFor(() => AndroidHost.ShownDialogs.Count == 0 && pairing.Settings.IsDiscovering, "a new search");
                Assert.Equal("AccessoryDiscoveryActivity", Helpers.App.Screen);
            }
        });

        [Fact]
        public void PairingAsksToSwitchBluetoothOnFirst() => Isolated.Run(() =>
        {
            // switched off before the start, as the start command's --bluetooth-off does
            Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Disable();
            using (new Helpers.App(streamer: true))
            {
                Helpers.App.Click("introduction_start_button");
                Helpers.App.Click("ok_button");
                Helpers.App.WaitForScreen("EnableBluetoothActivity");
                // Continue stays disabled while Bluetooth is off. It is clicked only after the
                // enable button has turned the adapter on.
                Assert.False(AndroidHost.Invoke(() => AndroidHost.FindView(AndroidHost.FindId("continueButton")).Enabled));
                Helpers.App.Click("enableBluetoothButton");
                Helpers.App.WaitFor(() => Android.Bluetooth.BluetoothAdapter.DefaultAdapter.IsEnabled, "Bluetooth on");
                Helpers.App.Click("continueButton");
                Helpers.App.WaitForScreen("PairingIntroductionActivity");
            }
        });

        [Fact]
        public void TheRemoteChangesTheStreamersProgramVolumePerSideAndMute() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();

                // One toggle must move both sides from Auto to Manual01, which the remote titles
                // "Speech in noise".
                Helpers.App.Click("RemoteControlAdvancedProgramToggleButton");
                Helpers.App.WaitFor(() => app.Streamer.GetActiveProgram(Side.Left) == EndUserProgramId.Manual01, "next program on the streamer");
                Assert.Equal(EndUserProgramId.Manual01, app.Streamer.GetActiveProgram(Side.Right));
                Helpers.App.WaitFor(() => Title == "Speech in noise", "the new program as title");

                // Left chosen, one step up makes left 1; right chosen, one step down makes right
                // -1. Left must still be 1, so each step reached only the chosen side.
                Helpers.App.Click(Left);
                Helpers.App.Click("RemoteControlAdvancedVolumeUpButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Left) == 1, "left volume up");
                Helpers.App.Click(Right);
                Helpers.App.Click("RemoteControlAdvancedVolumeDownButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Right) == -1, "right volume down");
                Assert.Equal(1, app.Streamer.GetVolume(Side.Left));

                // Right is still the chosen side, so mute is checked on the right.
                Helpers.App.Click("RemoteControlAdvancedMuteButton");
                Helpers.App.WaitFor(() => app.Streamer.IsMuted(Side.Right), "mute on the streamer");
            }
        });

        [Fact]
        public void TheStreamingBarPausesTheStreamAndTheRemoteChangesThePhoneStreamsVolume() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemDynamicProgramSelection");
                // The streaming programs are listed only after the streamer reports them, so the
                // click waits until "Music player" appears quoted in the screen description.
                // Choosing it must start an audio source on the streamer.
                Helpers.App.WaitFor(() => AndroidHost.DescribeScreen().Contains("\"Music player\""), "the streamer's streaming programs");
                Helpers.App.ClickText("Music player");
                Helpers.App.WaitFor(() => app.Streamer.ActiveAudioSource != null, "the stream on the streamer");
                AndroidHost.Back();
                Helpers.App.WaitForScreen("RemoteControlMasterActivity");

                // The stream volume is read first so the check is relative: if it was 5, one
                // VolumeUpButton click must make it 6.
                var volume = app.Streamer.StreamVolume;
                Helpers.App.Click("VolumeUpButton");
                Helpers.App.WaitFor(() => app.Streamer.StreamVolume == volume + 1, "the stream louder");
                // PauseImageButton toggles. The first click must clear the audio source and show
                // the resume image; the second must start a source again.
                Helpers.App.Click("PauseImageButton");
                Helpers.App.WaitFor(() => app.Streamer.ActiveAudioSource == null, "the stream paused");
                Helpers.App.WaitFor(() => AndroidHost.DescribeScreen().Contains("<StreamingResumeButtonStateListImage>"), "the resume button");
                Helpers.App.Click("PauseImageButton");
                Helpers.App.WaitFor(() => app.Streamer.ActiveAudioSource != null, "the stream resumed");

                Helpers.App.Menu("RemoteControlMenuItemDynamicProgramSelection");
                Helpers.App.ClickText("Phone");
                AndroidHost.Back();
                // With the Phone program the remote's own volume buttons act, so the wait also
                // needs the up button enabled. The step is checked on the hearing-aid volume, left
                // at 1, not on StreamVolume.
                Helpers.App.WaitFor(() => Title == "Phone" && AndroidHost.FindView(AndroidHost.FindId("RemoteControlAdvancedVolumeUpButton")).Enabled, "the remote's volume for the phone stream");
                Helpers.App.Click("RemoteControlAdvancedVolumeUpButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Left) == 1, "the phone stream louder in the hearing aids");
            }
        });

        [Fact]
        public void TheCrosRemoteShiftsTheBalanceAndMutesASide() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true, cros: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemDynamicProgramSelection");
                Helpers.App.WaitForScreen("ProgramSelectionActivity");
                Helpers.App.ClickText("CROS omni");
                AndroidHost.Back();
                Helpers.App.WaitFor(() => Title == "CROS omni", "the CROS program");
                // The balance selection button brings up the CROS balance controls that are
                // clicked next.
                Helpers.App.Click("remoteControlAdvanced_isCrosSelectionControl_balanceButton_crosSystemSelectionButton");

                // Relative check: a balance b must become b + 1 after one shift right.
                var balance = app.Streamer.CrosBalance;
                Helpers.App.Click("remoteControlCros_shiftBalanceRightButton_button");
                Helpers.App.WaitFor(() => app.Streamer.CrosBalance == balance + 1, "the balance shifted right");
                // The left mute is observed only through CrosBalance, which may end at either 0 or
                // 12.
                Helpers.App.Click("remoteControlCros_muteLeftSide_imageButton");
                Helpers.App.WaitFor(() => app.Streamer.CrosBalance == 0 || app.Streamer.CrosBalance == 12, "one side muted through the balance");
            }
        });

        [Fact]
        public void TheEasyInterfaceRaisesTheVolumeAndMutes() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemSettings");
                // The easy-interface switch replaces the remote layout, and its VolumeUpButton
                // marks it as shown. This id is the same as the streaming bar's button, but here
                // one click must raise both hearing-aid sides to 1, and MuteButton must mute both.
                Helpers.App.Click("Settings_EasyInterfaceSwitch");
                AndroidHost.Back();
                Helpers.App.WaitFor(() => AndroidHost.FindView(AndroidHost.FindId("VolumeUpButton")) != null, "the easy interface");

                Helpers.App.Click("VolumeUpButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Left) == 1 && app.Streamer.GetVolume(Side.Right) == 1, "both sides louder");
                Helpers.App.Click("MuteButton");
                Helpers.App.WaitFor(() => app.Streamer.IsMuted(Side.Left) && app.Streamer.IsMuted(Side.Right), "both sides muted");
            }
        });

        [Fact]
        public void ConnectivityShowsTheStreamersBatteryAndALowBatteryIsNotified() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemSettings");
                Helpers.App.Click("Settings_ConnectionStatusButton");
                Helpers.App.WaitForScreen("AccessoryConnectivityActivity");

                Helpers.App.WaitFor(() => Helpers.App.Text("BatteryStatusTextView") == "Battery: 80%", "the streamer's battery");
                app.Streamer.Battery = 5;
                Helpers.App.WaitFor(() => Helpers.App.Text("BatteryStatusTextView") == "Battery: 50%", "the changed battery");
                app.Streamer.Battery = 1;
                Helpers.App.WaitFor(() => AndroidHost.DescribeScreen().Contains("is very low. Please charge it."), "the low-battery notification");
            }
        });

        [Fact]
        public void AConfigurationChangeIsSavedOnTheStreamer() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemSettings");
                Helpers.App.Click("Settings_AccessoryConfigurationButton");
                Helpers.App.WaitForScreen("AccessoryConfigurationActivity");

                // Caller ID starts on. One click must leave the streamer with ConfigurationSaved
                // set and the saved CallerIdent element equal to Disabled.
                Helpers.App.WaitFor(() => ((Switch)AndroidHost.FindView(AndroidHost.FindId("AccessoryConfiguration_CallerIdSwitch"))).Checked, "the streamer's caller ID");
                Helpers.App.Click("AccessoryConfiguration_CallerIdSwitch");
                Helpers.App.WaitFor(() => app.Streamer.ConfigurationSaved && app.Streamer.GetSavedConfiguration(RelayStreamer_2.ConfigElement.CallerIdent) == (int)RelayStreamer_2.CallerIdentEnum.Disabled, "caller ID off saved on the streamer");
            }
        });

        [Fact]
        public void ASpeedDialNumberTypedWithADashIsStoredAsDigits() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                Helpers.App.Menu("RemoteControlMenuItemSettings");
                Helpers.App.Click("Settings_AccessoryConfigurationButton");
                Helpers.App.Click("AccessoryConfiguration_DialingOptionsButton");
                Helpers.App.WaitForScreen("DialingOptionsActivity");

                Helpers.App.ClickText("Speed dial");
                // SetText's result is the condition handed to WaitFor, so the typing counts only
                // once SetText reports success. "040-1234" must reach the streamer as "0401234",
                // with the dash dropped.
                Helpers.App.WaitFor(() => AndroidHost.SetText(AndroidHost.FindId("DialingCallSpeedDialEditText"), "040-1234"), "the speed-dial field shown");
                Helpers.App.WaitFor(() => app.Streamer.SpeedDialNumber == "0401234", "the number's digits on the streamer");
            }
        });

        [Fact]
        public void ALostConnectionIsNotifiedAndOpenedAgain() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
                // The environment is saved and cleared before the drop, and restored only after
                // the banner is seen. After that the link must return, the banner go, the remote
                // enable, and a toggle reach the streamer as Manual01.
                var inRange = AndroidHost.BluetoothEnvironment;
                AndroidHost.BluetoothEnvironment = null;
                app.Streamer.DropConnection();
                Helpers.App.WaitFor(() => AndroidHost.DescribeScreen().Contains(ConnectionLost), "the connection-lost banner");

                AndroidHost.BluetoothEnvironment = inRange;
                Helpers.App.WaitFor(() => Helpers.App.Resolve<IConnectionService>().Settings.ConnectionState == DeviceConnectionState.Connected, "connected again");
                Helpers.App.WaitFor(() => !AndroidHost.DescribeScreen().Contains(ConnectionLost), "the banner gone");
                Helpers.App.WaitFor(() => AndroidHost.FindView(AndroidHost.FindId("RemoteControlAdvancedProgramToggleButton")).Enabled, "the remote enabled again");
                Helpers.App.Click("RemoteControlAdvancedProgramToggleButton");
                Helpers.App.WaitFor(() => app.Streamer.GetActiveProgram(Side.Left) == EndUserProgramId.Manual01, "a command after the reconnection");
            }
        });

        [Fact]
        public void ClosingTheConnectionWhileBluetoothIsOffDisconnects() => Isolated.Run(() =>
        {
            using (new Helpers.App(streamer: true))
            {
                Pair();
                var connection = Helpers.App.Resolve<IConnectionService>();
                // Turning Bluetooth off while connected must leave the connection Connecting.
                // Closing it then, also through AndroidHost.Invoke, must reach Disconnected.
                AndroidHost.Invoke(() => Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Disable());
                Helpers.App.WaitFor(() => connection.Settings.ConnectionState == DeviceConnectionState.Connecting, "waiting for Bluetooth");

                AndroidHost.Invoke(() => connection.CloseConnectionCommand.Execute(null));
                Helpers.App.WaitFor(() => connection.Settings.ConnectionState == DeviceConnectionState.Disconnected, "disconnected");
            }
        });

        /// <summary>
        /// Both starts get the same Isolated.Data, and the run's name is passed as well. The first
        /// start pairs and the second must open on the remote, so the pairing has to outlast the
        /// first app's disposal.
        /// </summary>
        [Fact]
        public void ASecondStartAfterPairingGoesToTheRemote() => Isolated.Run(nameof(ASecondStartAfterPairingGoesToTheRemote),
            () =>
            {
                using (new Helpers.App(streamer: true, data: Isolated.Data))
                {
                    Pair();
                }
            },
            () =>
            {
                using (new Helpers.App(streamer: true, data: Isolated.Data))
                {
                    Helpers.App.WaitForScreen("RemoteControlMasterActivity");
                }
            });

        /// <summary>
        /// Goes from the pairing instructions to the discovery screen. It returns once
        /// connect_button exists, which is the sign that the streamer was found.
        /// </summary>
        private static void Search()
        {
            Helpers.App.WaitForScreen("PairingInstructionsActivity");
            Helpers.App.Click("PairingInstructions_ConnectButton");
            Helpers.App.WaitForScreen("AccessoryDiscoveryActivity");
            Helpers.App.WaitFor(() => AndroidHost.FindView(AndroidHost.FindId("connect_button")) != null, "the streamer discovered");
        }

        /// <summary>
        /// Reads the top activity's action bar title, where the remote shows the active program's
        /// name.
        /// </summary>
        private static string Title => AndroidHost.Invoke(() => AndroidHost.TopActivity.ActionBar.Title);

        /// <summary>
        /// Fits only a first start, beginning with the introduction's start button and the ok
        /// button before Connect.
        /// </summary>
        private static void Pair()
        {
            Helpers.App.Click("introduction_start_button");
            Helpers.App.Click("ok_button");
            Connect();
        }

        /// <summary>
        /// Callers must already be headed for the pairing introduction. From there it goes
        /// continue, Search, connect, the connected screen and finish, and it ends on the remote.
        /// </summary>
        private static void Connect()
        {
            Helpers.App.WaitForScreen("PairingIntroductionActivity");
            Helpers.App.Click("ContinueButton");
            Search();
            Helpers.App.Click("connect_button");
            Helpers.App.WaitForScreen("AccessoryConnectedActivity");
            Helpers.App.Click("finishButton");
            Helpers.App.WaitForScreen("RemoteControlMasterActivity");
        }
    }
}
