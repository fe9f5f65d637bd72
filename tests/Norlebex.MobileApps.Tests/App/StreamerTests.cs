using System;
using Android.App;
using Android.Widget;
using Norlebex.MobileApps.FittingSerialization.Data.Enums;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.Wap.Papi.Protocols;
using Xunit;
using EndUserProgramId = Norlebex.Wap.Papi.Protocols.RelayHiRemoteControl_2.EndUserProgramId;

namespace Norlebex.MobileApps.Tests.App
{
    /// <summary>The jobs over the real accessory path: the app pairs with the stand-in streamer and drives it.</summary>
    [Collection(AppCollection.Name)]
    public class StreamerTests
    {
        private const string Left = "remoteControlAdvanced_sideSelectionControl_leftButton_sideSelectionButton";
        private const string Right = "remoteControlAdvanced_sideSelectionControl_rightButton_sideSelectionButton";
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
        public void TheRemoteChangesTheStreamersProgramVolumePerSideAndMute() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();

                Helpers.App.Click("RemoteControlAdvancedProgramToggleButton");
                Helpers.App.WaitFor(() => app.Streamer.GetActiveProgram(Side.Left) == EndUserProgramId.Manual01, "next program on the streamer");
                Assert.Equal(EndUserProgramId.Manual01, app.Streamer.GetActiveProgram(Side.Right));
                Helpers.App.WaitFor(() => Title == "Speech in noise", "the new program as title");

                Helpers.App.Click(Left);
                Helpers.App.Click("RemoteControlAdvancedVolumeUpButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Left) == 1, "left volume up");
                Helpers.App.Click(Right);
                Helpers.App.Click("RemoteControlAdvancedVolumeDownButton");
                Helpers.App.WaitFor(() => app.Streamer.GetVolume(Side.Right) == -1, "right volume down");
                Assert.Equal(1, app.Streamer.GetVolume(Side.Left));

                Helpers.App.Click("RemoteControlAdvancedMuteButton");
                Helpers.App.WaitFor(() => app.Streamer.IsMuted(Side.Right), "mute on the streamer");
            }
        });

        [Fact]
        public void ConnectivityShowsTheStreamersBattery() => Isolated.Run(() =>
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

                Helpers.App.WaitFor(() => ((Switch)AndroidHost.FindView(AndroidHost.FindId("AccessoryConfiguration_CallerIdSwitch"))).Checked, "the streamer's caller ID");
                Helpers.App.Click("AccessoryConfiguration_CallerIdSwitch");
                Helpers.App.WaitFor(() => app.Streamer.ConfigurationSaved && app.Streamer.GetSavedConfiguration(RelayStreamer_2.ConfigElement.CallerIdent) == (int)RelayStreamer_2.CallerIdentEnum.Disabled, "caller ID off saved on the streamer");
            }
        });

        [Fact]
        public void ALostConnectionIsNotifiedAndOpenedAgain() => Isolated.Run(() =>
        {
            using (var app = new Helpers.App(streamer: true))
            {
                Pair();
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

        private static string Title => AndroidHost.Invoke(() => AndroidHost.TopActivity.ActionBar.Title);

        private static void Pair()
        {
            Helpers.App.Click("introduction_start_button");
            Helpers.App.Click("ok_button");
            Helpers.App.WaitForScreen("PairingIntroductionActivity");
            Helpers.App.Click("ContinueButton");
            Helpers.App.WaitForScreen("PairingInstructionsActivity");
            Helpers.App.Click("PairingInstructions_ConnectButton");
            Helpers.App.WaitForScreen("AccessoryDiscoveryActivity");
            Helpers.App.WaitFor(() => AndroidHost.FindView(AndroidHost.FindId("connect_button")) != null, "the streamer discovered");
            Helpers.App.Click("connect_button");
            Helpers.App.WaitForScreen("AccessoryConnectedActivity");
            Helpers.App.Click("finishButton");
            Helpers.App.WaitForScreen("RemoteControlMasterActivity");
        }
    }
}
