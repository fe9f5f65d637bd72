/*
 * Tests the remote's standard view model, the language settings view model and the connection test
 * wrapper against a running app. The title test opens the demo remote, starts the standard view
 * model as its screen would, and follows its title as a streaming program is activated and then
 * deactivated. The language test runs two app starts over one data folder, so a language chosen in
 * the first start must be read back from storage in the second. The connection test discovers the
 * demo streamer without connecting to it. It then runs the connection test with a streamer status
 * that never updates, so the test can end only by its five-second timeout.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Core.Threading;
using Norlebex.MobileApps.Infrastructure.Storage;
using Norlebex.MobileApps.Localization;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.Tests.Helpers;
using Norlebex.MobileApps.UserInterface.PairingWorkflow;
using Norlebex.MobileApps.UserInterface.RemoteControl;
using Norlebex.MobileApps.UserInterface.Settings.AppSettings.Language;
using Xunit;

namespace Norlebex.MobileApps.Tests.Services
{
    /// <summary>The view models of the remote and the settings screens, over the demo provider.</summary>
    [Collection(AppCollection.Name)]
    public class ViewModelTests
    {
        [Fact]
        public void TheStandardRemoteTitleFollowsTheActiveStreamingProgram()
        {
            using (new Helpers.App())
            {
                DemoRemote.Open();
                var remote = Helpers.App.Resolve<RemoteControlStandardViewModel>();
                DemoRemote.Run(remote.Start);
                // With no streaming program active, the title is the application name.
                Assert.Equal("Remote Control", remote.Title);

                var streaming = Helpers.App.Resolve<IStreamingProgramSelectionService>();
                var music = streaming.Settings.AvailablePrograms.Single(p => p.Name == "Music");
                DemoRemote.Run(() => streaming.SetActiveProgramCommand.Execute(music));
                Helpers.App.WaitFor(() => remote.Title == "Music", "title of the streaming program");
                DemoRemote.Run(() => streaming.DeactivateStreamingProgramCommand.Execute(null));
                Helpers.App.WaitFor(() => remote.Title == "Remote Control", "title back to the application name");
            }
        }

        [Fact]
        public void TheChosenLanguageIsAppliedAndKeptForTheNextStart()
        {
            // A fresh folder for each run keeps one run's saved language out of another's; the
            // finally block removes it.
            var data = Path.Combine(Path.GetTempPath(), "rc-language-" + Guid.NewGuid().ToString("N"));
            try
            {
                CultureInfo english;
                using (new Helpers.App(data: data))
                {
                    var language = Helpers.App.Resolve<LanguageSettingsViewModel>();
                    english = language.LanguageSettings.AvailableLanguages.Single(l => l.Name == "en");

                    DemoRemote.Run(() => language.SetApplicationLanguageCommand.Execute(english));
                    Assert.Equal(english, language.TranslationManager.Language);
                    // The selected index must be the chosen language's position in the available
                    // list.
                    Assert.Equal(language.LanguageSettings.AvailableLanguages.ToList().IndexOf(english), language.GetSelectedLanguageIndex());
                    Assert.Equal("Remote Control", language.TranslationManager.Translate(LocalizationKeys.ApplicationName));
                }

                using (new Helpers.App(data: data))
                {
                    // The second start reads the culture name that the first start stored under
                    // this key.
                    Assert.Equal(english.Name, Helpers.App.Resolve<IStorageService>().RetrieveString("ApplicationLocale.NameKey"));
                    Assert.Equal(english, Helpers.App.Resolve<ITranslationManager>().Language);
                }
            }
            finally
            {
                // Directory.Delete throws on a folder that is not there, hence the check first.
                if (Directory.Exists(data))
                {
                    Directory.Delete(data, true);
                }
            }
        }

        [Fact]
        public void TheConnectionTestFailsWhenNoStreamerStatusArrivesInTime()
        {
            using (new Helpers.App())
            {
                DemoRemote.Run(() => Helpers.App.Resolve<IDemoService>().EnableDemoCommand.Execute(null));
                var pairing = Helpers.App.Resolve<IPairingService>();
                DemoRemote.Run(() => pairing.StartDiscoveryCommand.Execute(null));
                Helpers.App.WaitFor(() => pairing.Settings.DiscoveredDevices.Any(), "demo streamer discovered");

                var connection = Helpers.App.Resolve<IConnectionService>();
                var test = new ConnectionValidationAsyncWrapper(connection, new SilentStreamerStatus(),
                    Helpers.App.Resolve<IMainThreadDispatcher>(), TimeSpan.FromSeconds(5));
                // TestConnection returns a task; Result blocks the test until it ends with a
                // failure value.
                var result = AndroidHost.Invoke(() => test.TestConnection(pairing.Settings.DiscoveredDevices.Single(), CancellationToken.None)).Result;

                Assert.Equal(ConnectionFailure.Timeout, result);
                // A connection test that fails must not leave the streamer connected.
                Assert.NotEqual(DeviceConnectionState.Connected, connection.Settings.ConnectionState);
            }
        }

        /// <summary>A streamer status that never reports an update.</summary>
        private sealed class SilentStreamerStatus : IStreamerStatusService
        {
            /// <summary>
            /// Settings is null and the event accessors drop every handler, so no status ever
            /// reaches the wrapper.
            /// </summary>
            public IStreamerStatusSettings Settings => null;

            public event EventHandler SettingsUpdated { add { } remove { } }
        }
    }
}
