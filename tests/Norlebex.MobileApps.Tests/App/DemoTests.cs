/*
 * Drives the app's screens in demo mode through xUnit facts. Each fact runs inside Isolated.Run
 * with a fresh Helpers.App started as on a first launch. Each fact first calls IntoTheDemoRemote
 * to reach the remote screen, then clicks views by resource name and checks the result through the
 * App helpers and AndroidHost. Volume, Title and CheckmarkRows read view state inside
 * AndroidHost.Invoke, and OpenSettings opens a settings page from the remote's menu. The order
 * that matters is the click sequence inside each fact; the facts share no state of their own.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.UserInterface.Controls;
using Xunit;
using static Norlebex.MobileApps.Tests.Helpers.App;

namespace Norlebex.MobileApps.Tests.App
{
    /// <summary>The screen jobs, in demo mode, from the first start.</summary>
    [Collection(AppCollection.Name)]
    public class DemoTests
    {
        /// <summary>
        /// Goes from the introduction's demo button through the ok and continue buttons to the
        /// pairing instructions' connect button. The connect_button only exists once the demo
        /// streamer is listed, so the click waits for it. After connecting, the finish button leads
        /// to the remote, which every fact here takes as its starting screen.
        /// </summary>
        private static void IntoTheDemoRemote()
        {
            Click("introduction_demo_button");
            Click("ok_button");
            Click("ContinueButton");
            Click("PairingInstructions_ConnectButton");
            WaitFor(() => AndroidHost.FindView(AndroidHost.FindId("connect_button")) != null, "the demo streamer is found");
            Click("connect_button");
            WaitForScreen("AccessoryConnectedActivity");
            Click("finishButton");
            WaitForScreen("RemoteControlMasterActivity");
        }

        /// <summary>
        /// Returns the Value of the RangeControl whose id has side spliced in, so side must be
        /// "Left" or "Right" exactly as spelled in those view ids.
        /// </summary>
        private static int Volume(string side) =>
            AndroidHost.Invoke(() => ((RangeControl)AndroidHost.FindView(AndroidHost.FindId("RemoteControlAdvanced" + side + "VolumeRangeControl"))).Value);

        /// <summary>
        /// Reads the top activity's action bar title, where the remote shows the active program's
        /// name; the facts compare it with program names such as "Automatic".
        /// </summary>
        private static string Title => AndroidHost.Invoke(() => AndroidHost.TopActivity.ActionBar.Title);

        /// <summary>
        /// Returns the indices of the language list's child rows whose checkmark image is visible,
        /// for example { 0 } when only the first row is marked. The indices count child views from
        /// the first child, not adapter items.
        /// </summary>
        private static int[] CheckmarkRows() => AndroidHost.Invoke(() =>
        {
            var list = (ListView)AndroidHost.FindView(AndroidHost.FindId("AppSettings_Language_ListView"));
            return Enumerable.Range(0, list.ChildCount)
                .Where(row => list.GetChildAt(row).FindViewById(AndroidHost.FindId("AppSettings_LanguageView_CheckmarkImageView")).Visibility == ViewStates.Visible).ToArray();
        });

        /// <summary>
        /// Opens the settings through the remote's menu item and then clicks the given button, so
        /// it is only called while the remote screen is showing.
        /// </summary>
        private static void OpenSettings(string button)
        {
            Menu("RemoteControlMenuItemSettings");
            Click(button);
        }

        [Fact]
        public void DemoModeReachesTheRemoteAndTheDemoBarLeavesIt() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                // The demo starts on the program titled "Automatic", and by now at least one
                // analytics hit must carry a value starting with "Remote Control".
                WaitFor(() => Title == "Automatic", "the active program's name as the title");
                Assert.Contains(AndroidHost.AnalyticsHits, hit => hit.Values.Any(v => v.StartsWith("Remote Control")));

                // Tapping the demo bar opens a confirmation; Button1 is the dialog's positive
                // button. It is expected to leave the demo for the pairing introduction, with the
                // demo overlay no longer visible.
                Click("demo_overlay_text");
                Assert.True(AndroidHost.Click(Android.Resource.Id.Button1));
                WaitForScreen("PairingIntroductionActivity");
                Assert.NotEqual(Android.Views.ViewStates.Visible, AndroidHost.Invoke(() => AndroidHost.FindView(AndroidHost.FindId("demo_overlay_container")).Visibility));
            }
        });

        [Fact]
        public void TheRemoteChangesTheVolumePerSideMutesAndTogglesPrograms() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                Click("RemoteControlAdvancedVolumeUpButton");
                // One volume-up step with no side chosen is expected to put both sides at 1.
                WaitFor(() => Volume("Left") == 1 && Volume("Right") == 1, "both sides louder");

                // After the left side is chosen, one step down is expected to move only that side:
                // left goes from 1 to 0, right stays at 1.
                Click("remoteControlAdvanced_sideSelectionControl_leftButton_sideSelectionButton");
                Click("RemoteControlAdvancedVolumeDownButton");
                WaitFor(() => Volume("Left") == 0 && Volume("Right") == 1, "only the left side quieter");

                // Mute is observed through the left volume control becoming disabled, not through
                // a value.
                Click("RemoteControlAdvancedMuteButton");
                WaitFor(() => !AndroidHost.Invoke(() => AndroidHost.FindView(AndroidHost.FindId("RemoteControlAdvancedLeftVolumeRangeControl")).Enabled), "muted");

                // The toggle is expected to move from "Automatic" to "Speech in noise", and the
                // home button back to "Automatic".
                Click("RemoteControlAdvancedProgramToggleButton");
                WaitFor(() => Title == "Speech in noise", "the next program");
                Click("RemoteControlAdvancedHomeButton");
                WaitFor(() => Title == "Automatic", "the home program");
            }
        });

        [Fact]
        public void ProgramSelectionActivatesAProgramAndTheZoomProgramAsksForItsPosition() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                Menu("RemoteControlMenuItemDynamicProgramSelection");
                WaitForScreen("ProgramSelectionActivity");
                ClickText("Music");
                AndroidHost.Back();
                // Screen and title are checked in one condition: the remote must be on top and
                // titled with the chosen program.
                WaitFor(() => Screen == "RemoteControlMasterActivity" && Title == "Music", "the chosen program on the remote");

                Menu("RemoteControlMenuItemDynamicProgramSelection");
                WaitForScreen("ProgramSelectionActivity");
                // Choosing "Speech in noise" from the selection is expected to open a dialog for
                // the zoom position instead of changing the remote's title.
                ClickText("Speech in noise");
                WaitFor(() => AndroidHost.ShownDialogs.Any(d => d.IsShowing), "the zoom position dialog");
            }
        });

        [Fact]
        public void TheConnectionStatusShowsTheBatteryAndChecksASide() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                OpenSettings("Settings_ConnectionStatusButton");
                // The demo streamer's battery is expected to read 100%.
                WaitFor(() => Text("BatteryStatusTextView") == "Battery: 100%", "the streamer's battery");

                // Checking the left side asks whether the beep was heard; answering with the
                // positive Button1 must make the screen description contain the
                // left_hi_standby_large image.
                Click("checkLeftButton");
                WaitFor(() => AndroidHost.ShownDialogs.Any(d => d.IsShowing), "asked whether the beep was heard");
                Assert.True(AndroidHost.Click(Android.Resource.Id.Button1));
                WaitFor(() => AndroidHost.DescribeScreen().Contains("<left_hi_standby_large>"), "the left hearing aid shown connected");
            }
        });

        [Fact]
        public void TheStreamerSettingsSetTheAlertModeOnTheStreamer() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                OpenSettings("Settings_AccessoryConfigurationButton");
                // "Beep" is picked, the page is left and opened again, so the check reads the
                // choice as the reopened page shows it. Single throws unless exactly one radio
                // button reads "Beep".
                Click("AccessoryConfiguration_MessagesButton");
                ClickText("Beep");
                AndroidHost.Back();
                Click("AccessoryConfiguration_MessagesButton");
                Assert.True(AndroidHost.Invoke(() =>
                {
                    var group = (RadioGroup)AndroidHost.FindView(AndroidHost.FindId("AlertModeRadioGroup"));
                    return Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt).OfType<RadioButton>().Single(b => b.Text == "Beep").Checked;
                }));
            }
        });

        [Fact]
        public void TheLanguageSettingsChangeTheLanguage() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                OpenSettings("Settings_AppSettingsButton");
                Click("AppSettings_LanguageButton");
                // Row 0 carries the checkmark at first; clicking item 1 must move it to row 1.
                // After Done, the app settings button must name the chosen language.
                Assert.Equal(new[] { 0 }, CheckmarkRows());
                Assert.True(AndroidHost.ClickItem(AndroidHost.FindId("AppSettings_Language_ListView"), 1));
                Assert.Equal(new[] { 1 }, CheckmarkRows());
                Menu("LanguageSettings_MenuDoneButton");
                WaitForScreen("RemoteControlMasterActivity");
                OpenSettings("Settings_AppSettingsButton");
                Assert.Equal("English (United States)", Text("AppSettings_LanguageButton"));
            }
        });

        [Fact]
        public void AppSettingsReplayTheIntroduction() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                OpenSettings("Settings_AppSettingsButton");
                // The introduction can be replayed from the app settings even though the demo path
                // has already passed it.
                Click("AppSettings_IntroductionButton");
                WaitForScreen("IntroductionActivity");
            }
        });

        [Fact]
        public void HelpShowsTheAppVersionAndOpensLinksOutsideTheApp() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                IntoTheDemoRemote();
                OpenSettings("Settings_HelpButton");
                Click("AboutButton");
                // The about title joins the app name and version. Back returns to the help page,
                // where the support button must hand at least one intent to another app, counted
                // in ExternalIntents.
                Assert.Equal("Remote Control 1.0.0", Text("Settings_HelpAbout_Title"));

                AndroidHost.Back();
                Click("SupportAppButton");
                WaitFor(() => AndroidHost.ExternalIntents.Count > 0, "the support app or its store page opened");
            }
        });
    }
}
