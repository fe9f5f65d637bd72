/*
 * Starts the app's Main activity on AndroidHost with a fresh container, the test resource
 * directory, an optional preferences directory and, when asked, a streamer Bluetooth environment.
 * The static helpers act on AndroidHost and CompositionRoot.Container, which the whole process
 * shares, and turn failed clicks and waits into assertions that describe the current screen.
 * Dispose stops the host and then fails the test if the app raised uncaught exceptions.
 */
using System;
using System.IO;
using Accessory;
using Android.App;
using Android.Widget;
using Norlebex.MobileApps.Composition;
using Xunit;

namespace Norlebex.MobileApps.Tests.Helpers
{
    /// <summary>The app started from Main and its launcher on the Android host stand-in, as a new process would run it.</summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// cros only matters when streamer is true; with streamer false there is no streamer and no
        /// Bluetooth environment, and a null data is passed on unchanged.
        /// </summary>
        public App(bool streamer = false, bool cros = false, string data = null)
        {
            Streamer = streamer ? new StandInStreamer(crosSystem: cros) : null;
            // Cleared before Start, since Main configures the container again as on a fresh
            // launch.
            AppCollection.ForgetContainer();
            AndroidHost.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
            AndroidHost.ResourceType = typeof(Norlebex.MobileApps.UserInterface.Resource);
            AndroidHost.SharedPreferencesDirectory = data;
            AndroidHost.BluetoothEnvironment = streamer ? new RemoteControl.Host.Program.StreamerEnvironment(Streamer) : null;
            AndroidHost.BluetoothDiscoveryDuration = TimeSpan.FromSeconds(1);
            AndroidHost.Start(typeof(Norlebex.MobileApps.UserInterface.Main));
        }

        public StandInStreamer Streamer { get; }

        public static T Resolve<T>() where T : class => CompositionRoot.Container.Resolve<T>();

        public static string Screen => AndroidHost.TopActivity?.GetType().Name;

        /// <summary>
        /// Returns null when the view is missing or is not a TextView; the read goes through
        /// AndroidHost.Invoke.
        /// </summary>
        public static string Text(string id) => AndroidHost.Invoke(() => (AndroidHost.FindView(AndroidHost.FindId(id)) as TextView)?.Text);

        public static void Click(string id) => Assert.True(AndroidHost.Click(AndroidHost.FindId(id)), "click " + id + " on " + AndroidHost.DescribeScreen());

        public static void ClickText(string text) => Assert.True(AndroidHost.ClickText(text), "click '" + text + "' on " + AndroidHost.DescribeScreen());

        public static void Menu(string id) => Assert.True(AndroidHost.SelectMenuItem(AndroidHost.FindId(id)), "menu " + id + " on " + AndroidHost.DescribeScreen());

        /// <summary>
        /// Allows up to 20 seconds, and the failure message names what was awaited plus the current
        /// screen.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what) => Assert.True(AndroidHost.WaitUntil(condition, TimeSpan.FromSeconds(20)), what + ": " + AndroidHost.DescribeScreen());

        public static void WaitForScreen(string activity) => WaitFor(() => Screen == activity, "waiting for " + activity);

        /// <summary>
        /// The host is stopped before the assertion, so a failing assertion cannot leave it
        /// running.
        /// </summary>
        public void Dispose()
        {
            var uncaught = AndroidHost.UncaughtExceptions;
            AndroidHost.Stop();
            Assert.Empty(uncaught);
        }
    }
}
