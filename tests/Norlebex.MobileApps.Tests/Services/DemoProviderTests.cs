/*
 * Checks that switching the provider manager from the accessory provider to the demo provider
 * makes the resolved discovery, connection and fitting services work against the demo streamer.
 * The test follows a user's path: activate demo, discover, pair, connect, then read the fitting.
 * Each step that changes state goes through DemoRemote.Run, so it runs on the UI thread and the
 * app is idle before the next assertion. The fitting is read only once the connection and the
 * fitting data are both reported.
 */
using System.Linq;
using System.Threading;
using Android.App;
using Norlebex.MobileApps.CommunicationProvider;
using Norlebex.MobileApps.CommunicationProvider.Connectivity;
using Norlebex.MobileApps.CommunicationProvider.Fitting;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Tests.Helpers;
using Xunit;

namespace Norlebex.MobileApps.Tests.Services
{
    /// <summary>The demo communication provider, made active through the provider manager.</summary>
    [Collection(AppCollection.Name)]
    public class DemoProviderTests
    {
        [Fact]
        public void TheDemoProviderConnectsToTheDemoStreamerAndReportsTheFittingOfItsProfiles()
        {
            using (new Helpers.App())
            {
                var manager = Helpers.App.Resolve<ICommunicationProviderManager>();
                // The accessory provider is active on a fresh start, which gives the switch below
                // a known starting point.
                Assert.Equal(CommunicationProviderType.Accessory, manager.ActiveProvider.ProviderType);
                DemoRemote.Run(() => manager.SetActiveProvider(CommunicationProviderType.Demo));
                Assert.Equal(CommunicationProviderType.Demo, manager.ActiveProvider.ProviderType);

                var (discovery, connection, fitting) =
                    (Helpers.App.Resolve<IDiscovery>(), Helpers.App.Resolve<IDeviceConnection>(), Helpers.App.Resolve<IFittingProvider>());
                DemoRemote.Run(discovery.Start);
                var streamer = Assert.Single(discovery.DiscoveredDevices);
                Assert.Equal("Elroto ComPilot II", streamer.Name);
                // PairAsync returns a task; Result blocks until pairing ends, and true means it
                // succeeded.
                Assert.True(AndroidHost.Invoke(() => discovery.PairAsync(streamer, CancellationToken.None)).Result);
                DemoRemote.Run(() => connection.Connect(streamer));
                Helpers.App.WaitFor(() => connection.IsConnected && fitting.HasFittingData, "demo streamer connected");

                Assert.Equal(Sides.Both, fitting.FittingSides);
                foreach (var side in new[] { Side.Left, Side.Right })
                {
                    // Assert.Equal compares the sequences element by element, so each side must
                    // list exactly these four programs in this order.
                    Assert.Equal(
                        new[] { "Automatic", "Speech in noise", "Music", "CROS" },
                        fitting.HiFittingConfigurations[side].TogglePrograms.Select(p => p.TranslatedCustomName));
                }
            }
        }
    }
}
