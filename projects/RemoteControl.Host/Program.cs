/*
 * Runs the app in the Android host from line-based input. Options set up the host, then the start
 * screen is printed. Each later line is echoed, dispatched by Run to one host action, and followed
 * by a reprinted screen. Print returns how many uncaught exceptions and external intents it has
 * shown, and Main passes those counts into the next call so each is reported once. Click resolves
 * a target in a fixed order: the Up button, a menu item id, a view id, then visible text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Accessory;
using Android.App;
using Android.Bluetooth;
using Android.Views;
using Android.Widget;

namespace RemoteControl.Host
{
    /// <summary>
    /// Starts the app on the Android host stand-in, prints the screen and takes commands from standard input:
    /// click &lt;id|menu id|text&gt;, text &lt;id&gt; &lt;value&gt;, item &lt;list id&gt; &lt;row&gt;, swipe &lt;pager id&gt; &lt;page&gt;, wait [seconds], back, quit.
    /// Options: --streamer (a stand-in streamer in Bluetooth range; --cros: its hearing aids are a CROS system),
    /// --data &lt;dir&gt; (where shared preferences are kept), --bluetooth-off (Bluetooth is switched off at the start).
    /// The app's own output (log) goes to standard error.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Keeps the real standard output as the screen before the redirect, so only the echo
            // and Print output reach it; anything written through Console afterwards goes to
            // standard error.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            var arguments = args.ToList();
            var cros = arguments.Remove("--cros");
            if (arguments.Remove("--streamer"))
            {
                AndroidHost.BluetoothEnvironment = new StreamerEnvironment(new StandInStreamer(crosSystem: cros));
            }

            if (arguments.Remove("--bluetooth-off"))
            {
                BluetoothAdapter.DefaultAdapter.Disable();
            }

            // --data needs a value after it; given as the last argument it is ignored, as is any
            // other unknown argument.
            var data = arguments.IndexOf("--data");
            if (data >= 0 && data + 1 < arguments.Count)
            {
                // The directory is created first and the host gets its absolute path; a relative
                // value is resolved against the current directory.
                Directory.CreateDirectory(arguments[data + 1]);
                AndroidHost.SharedPreferencesDirectory = Path.GetFullPath(arguments[data + 1]);
            }

            // Resources are looked for beside the executable, not in the current directory.
            AndroidHost.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
            AndroidHost.ResourceType = typeof(Norlebex.MobileApps.UserInterface.Resource);
            AndroidHost.Start(typeof(Norlebex.MobileApps.UserInterface.Main));
            // The first Print starts both counts at 0, so anything raised during start-up is shown
            // once, and its returned totals become the baseline for the next Print.
            var reported = Print(screen, 0, 0);

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                // Split into at most three parts, so the last part keeps its spaces: text
                // name_field two words gives text, name_field and two words.
                var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                // quit ends the loop with no echo and no final screen; end of input ends it the
                // same way.
                if (words[0] == "quit")
                {
                    break;
                }

                screen.WriteLine("> " + line.Trim());
                // Every other line, known or not, is echoed and followed by a fresh screen; an
                // unknown command word is reported as not done.
                if (!Run(words, line.Trim()))
                {
                    screen.WriteLine("(not done: " + line.Trim() + ")");
                }

                reported = Print(screen, reported.Exceptions, reported.Intents);
            }

            AndroidHost.Stop();
            screen.Flush();
            return 0;
        }

        private static bool Run(string[] words, string line)
        {
            // rest is everything after the command word, spaces included, so click can name a text
            // of several words; the line is trimmed, so words[0] is exactly its start.
            var rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "click":
                    return Click(rest);
                case "text":
                    // text and item need exactly three words; a name that resolves to no id yields
                    // 0, which is passed on as it is.
                    return words.Length == 3 && AndroidHost.SetText(Id(words[1]), words[2]);
                case "item":
                    return words.Length == 3 && int.TryParse(words[2], out var row) && AndroidHost.ClickItem(Id(words[1]), row);
                case "swipe":
                    // Pages count from 1 on the command line and from 0 in the host: swipe pager 2
                    // asks for index 1.
                    return words.Length == 3 && int.TryParse(words[2], out var page) && AndroidHost.Swipe(Id(words[1]), page - 1);
                case "wait":
                    // Sleeps the given seconds, or 1 when none is given or it does not parse (wait
                    // 0.5 sleeps half a second), then returns the result of waiting for idle.
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(words.Length > 1 && double.TryParse(words[1], out var seconds) ? seconds : 1));
                    return AndroidHost.WaitForIdle();
                case "back":
                    // back reports success whatever Back does.
                    AndroidHost.Back();
                    return true;
                default:
                    return false;
            }
        }

        // An id as the screen shows it: the app's "name" or the framework's "android:Name"; 0 when there is none.
        private static int Id(string name)
        {
            // Framework names are looked up by reflection on Android.Resource.Id: android:Content
            // reads its public static field Content, and a name with no such field gives 0.
            const string framework = "android:";
            return name.StartsWith(framework, StringComparison.Ordinal)
                ? typeof(Android.Resource.Id).GetField(name.Substring(framework.Length)) is var field && field != null ? (int)field.GetValue(null) : 0
                : AndroidHost.FindId(name);
        }

        // A view id, a menu item id ("android:Home" is the Up button), or the text of a shown view.
        private static bool Click(string target)
        {
            // The Up button is selected as a menu item before any lookup, whether or not it is
            // listed in MenuItems.
            if (target == "android:Home")
            {
                return AndroidHost.SelectMenuItem(Android.Resource.Id.Home);
            }

            var id = Id(target);
            // A known id that is a current menu item is selected rather than touched; any other
            // known id is touched as a view, and id 0 falls through to text matching.
            if (id != 0 && AndroidHost.MenuItems.Any(item => item.Key == id))
            {
                return AndroidHost.SelectMenuItem(id);
            }

            if (id != 0)
            {
                return Touch(() => AndroidHost.FindView(id));
            }

            // "text@n" is the n-th view showing the text.
            var text = target.Trim('"');
            var nth = 1;
            var at = text.LastIndexOf('@');
            // at > 0 keeps a leading @ as part of the text. Save@2 gives text Save and nth 2. For
            // a@b, TryParse fails and sets nth to 0, so nth is reset to 1 and the whole target
            // stays the text.
            if (at > 0 && int.TryParse(text.Substring(at + 1), out nth))
            {
                text = text.Substring(0, at);
            }
            else
            {
                nth = 1;
            }

            // While any dialog is showing, the click goes to ClickText, which takes no index, so
            // an @n suffix has no effect there.
            if (AndroidHost.ShownDialogs.Any(dialog => dialog.IsShowing))
            {
                return AndroidHost.ClickText(text);
            }

            return Touch(() =>
            {
                // FindText counts matches down from nth-1, so nth 2 returns the second visible
                // match; with no top activity the search root is null, find returns null and the
                // touch fails.
                var skip = nth - 1;
                return FindText(AndroidHost.TopActivity?.FindViewById(Android.Resource.Id.Content), text, ref skip);
            });
        }

        // As a touch does: the shown view, or else the nearest enclosing view, that takes clicks (a button always does).
        private static bool Touch(Func<View> find)
        {
            // Waiting for idle before lets pending UI work settle before the lookup; waiting after
            // lets the click's effects finish before the caller goes on.
            AndroidHost.WaitForIdle();
            var done = AndroidHost.Invoke(() =>
            {
                var view = find();
                // A hidden view anywhere between the found view and the root blocks the touch,
                // since such a view is not on screen.
                for (var parent = view; parent != null; parent = parent.Parent as View)
                {
                    if (parent.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                }

                // Walks up to the first enabled view that handles the click; a Button counts even
                // when PerformClick returns false, and a disabled view or one that does not handle
                // the click hands the touch to its parent.
                for (; view != null; view = view.Parent as View)
                {
                    if (view.Enabled && (view.PerformClick() || view is Button))
                    {
                        return true;
                    }
                }

                return false;
            });
            AndroidHost.WaitForIdle();
            return done;
        }

        private static View FindText(View view, string text, ref int skip)
        {
            // Depth-first, parent before children; a view that is not visible hides its whole
            // subtree.
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return null;
            }

            // Case is ignored. skip-- tests and then decrements, and skip is shared through ref
            // over the whole recursion: with skip 1, the first match is passed over (skip becomes
            // 0) and the second is returned.
            if (view is TextView textView && string.Equals(textView.Text, text, StringComparison.OrdinalIgnoreCase) && skip-- == 0)
            {
                return view;
            }

            var group = view as ViewGroup;
            for (var i = 0; group != null && i < group.ChildCount; i++)
            {
                var found = FindText(group.GetChildAt(i), text, ref skip);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static (int Exceptions, int Intents) Print(TextWriter screen, int reportedExceptions, int reportedIntents)
        {
            // Replies that come back from the streamer over Bluetooth reach the screen a moment later.
            System.Threading.Thread.Sleep(300);
            AndroidHost.WaitForIdle();
            // Each non-empty line of the host's description is printed with the range suffix from
            // RangeOf, if any.
            foreach (var described in AndroidHost.DescribeScreen().Split(Environment.NewLine).Where(l => l.Length > 0))
            {
                screen.WriteLine(described + RangeOf(described));
            }

            var exceptions = AndroidHost.UncaughtExceptions;
            // Only entries past the count already reported are printed: with 2 reported and 3
            // present, only the third appears; the totals returned become the next call's starting
            // counts.
            foreach (var exception in exceptions.Skip(reportedExceptions))
            {
                screen.WriteLine("! uncaught: " + exception.GetType().Name + ": " + exception.Message);
            }

            var intents = AndroidHost.ExternalIntents;
            foreach (var intent in intents.Skip(reportedIntents))
            {
                screen.WriteLine("-> left the app: " + intent);
            }

            screen.Flush();
            return (exceptions.Count, intents.Count);
        }

        // Views drawn as a range (volume, balance) show their value: "value V (min..max)".
        private static string RangeOf(string described)
        {
            // A screen line names its view after a space and #; the word after it is the id name,
            // so a line holding #volume_bar looks up volume_bar.
            var mark = described.IndexOf(" #", StringComparison.Ordinal);
            if (mark < 0)
            {
                return string.Empty;
            }

            var view = AndroidHost.FindView(AndroidHost.FindId(described.Substring(mark + 2).Split(' ')[0]));
            var type = view?.GetType();
            // Value, Minimum and Maximum are read by reflection and must all be int, so no view or
            // a view without them gives an empty suffix; Value 2, Minimum -6 and Maximum 6 give
            // value 2 (-6..6).
            var value = type?.GetProperty("Value")?.GetValue(view);
            var minimum = type?.GetProperty("Minimum")?.GetValue(view);
            var maximum = type?.GetProperty("Maximum")?.GetValue(view);
            return value is int && minimum is int && maximum is int ? " value " + value + " (" + minimum + ".." + maximum + ")" : string.Empty;
        }

        /// <summary>The stand-in streamer in Bluetooth range.</summary>
        public sealed class StreamerEnvironment : IBluetoothEnvironment
        {
            private readonly StandInStreamer _streamer;

            public StreamerEnvironment(StandInStreamer streamer)
            {
                _streamer = streamer;
            }

            public IEnumerable<(string Address, string Name)> DevicesInRange => new[] { (_streamer.Address, _streamer.Name) };

            public Stream Connect(string address, Guid serviceUuid) => address == _streamer.Address ? _streamer.Connect() : null;
        }
    }
}
