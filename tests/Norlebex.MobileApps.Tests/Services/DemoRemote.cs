using System;
using System.Linq;
using Android.App;
using Norlebex.MobileApps.Model.Communication;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.RemoteControl;

namespace Norlebex.MobileApps.Tests.Services
{
    /// <summary>
    /// The demo path to the remote through the program's services: "try demo", discovery of the demo streamer,
    /// the connection to it, and the remote's view model started as its screen starts it (it declares the startup program).
    /// (The screens keep some view models in static fields, bound to the first app of the test process.)
    /// </summary>
    internal static class DemoRemote
    {
        public static void Open()
        {
            Run(() => Helpers.App.Resolve<IDemoService>().EnableDemoCommand.Execute(null));
            var pairing = Helpers.App.Resolve<IPairingService>();
            Run(() => pairing.StartDiscoveryCommand.Execute(null));
            Helpers.App.WaitFor(() => pairing.Settings.DiscoveredDevices.Any(), "demo streamer discovered");
            var connection = Helpers.App.Resolve<IConnectionService>();
            Run(() => connection.OpenAndMaintainConnectionCommand.Execute(pairing.Settings.DiscoveredDevices.Single()));
            Helpers.App.WaitFor(() => connection.Settings.ConnectionState == DeviceConnectionState.Connected, "demo streamer connected");
            Run(Helpers.App.Resolve<RemoteControlAdvancedViewModel>().Start);
        }

        /// <summary>Runs a command on the UI thread, as a screen does, and waits until the app is idle.</summary>
        public static void Run(Action action)
        {
            AndroidHost.Invoke(action);
            AndroidHost.WaitForIdle();
        }
    }
}
