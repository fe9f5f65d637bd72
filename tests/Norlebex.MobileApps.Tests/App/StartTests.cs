/*
 * Checks the app's first launch in two ways. One fact uses Helpers.App to swipe the introduction's
 * pages. The other calls the start command RemoteControl.Host.Program.Main with console input,
 * output and error replaced by a script and buffers. Both run inside Isolated.Run in the shared
 * app collection.
 */
using System;
using System.IO;
using Android.App;
using Norlebex.MobileApps.Tests.Helpers;
using Xunit;

namespace Norlebex.MobileApps.Tests.App
{
    [Collection(AppCollection.Name)]
    public class StartTests
    {
        [Fact]
        public void AFirstStartLandsOnTheIntroductionAndItsStagesSwipe() => Isolated.Run(() =>
        {
            using (new Helpers.App())
            {
                Assert.Equal("IntroductionActivity", Helpers.App.Screen);
                // Swiping the introduction pager with 2 must bring up stage three, whose title
                // label reads "Ready to go".
                Assert.True(AndroidHost.Swipe(AndroidHost.FindId("introduction_view_pager"), 2));
                Assert.Equal("Ready to go", Helpers.App.Text("IntroductionStageThreeLabelTitle"));
            }
        });

        [Fact]
        public void TheStartCommandShowsTheIntroductionAndReactsToClicks() => Isolated.Run(() =>
        {
            var output = new StringWriter();
            var (input, saved, savedError) = (new StringReader("click introduction_demo_button\nquit\n"), Console.Out, Console.Error);
            Console.SetIn(input);
            Console.SetOut(output);
            Console.SetError(TextWriter.Null);
            try
            {
                // The shared container is forgotten before Main runs. Main reads the scripted
                // click and quit from the replaced input and must return 0.
                AppCollection.ForgetContainer();
                Assert.Equal(0, RemoteControl.Host.Program.Main(new string[0]));
            }
            finally
            {
                // Input is reset to an empty stream rather than the old reader, which was never
                // saved, so later reads see end of input.
                Console.SetIn(new StreamReader(Stream.Null));
                Console.SetOut(saved);
                Console.SetError(savedError);
            }

            var screen = output.ToString();
            Assert.StartsWith("Activity IntroductionActivity", screen);
            Assert.Contains("> click introduction_demo_button", screen);
            // The search starts at the first "> click", so the terms checkbox must appear on the
            // screen printed after the click. The Contains just above fails first if "> click" is
            // missing, before IndexOf could return -1 and Substring throw.
            Assert.Contains("#acceptTermsOfUseCheckBox", screen.Substring(screen.IndexOf("> click", StringComparison.Ordinal)));
        });
    }
}
