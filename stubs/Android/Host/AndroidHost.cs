// Stand-in for the Android device and system: the host program (console or test) configures the resources and the
// Bluetooth environment, starts the app, drives the UI thread and reads what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Bluetooth;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.App
{
    public static class AndroidHost
    {
        private static readonly List<Dialog> Dialogs = new List<Dialog>();
        private static readonly List<Intent> External = new List<Intent>();
        private static readonly List<Exception> Uncaught = new List<Exception>();
        private static string _resourceDirectory;
        private static Type _resourceType;

        /// <summary>The app's Resources/ directory (layout, menu, drawable, values). Default: Resources/ beside the program.</summary>
        public static string ResourceDirectory
        {
            get => _resourceDirectory;
            set
            {
                _resourceDirectory = value;
                ResourceTable.Reset();
            }
        }

        /// <summary>The app's generated Resource class. Default: the one named by [assembly: ResourceDesigner(IsApplication = true)].</summary>
        public static Type ResourceType
        {
            get => _resourceType;
            set
            {
                _resourceType = value;
                ResourceTable.Reset();
                Android.Runtime.ResourceIdManager.Reset();
            }
        }

        /// <summary>The devices in Bluetooth range and their RFCOMM streams; none are found while it is null.</summary>
        public static IBluetoothEnvironment BluetoothEnvironment { get; set; }

        /// <summary>How long a Bluetooth discovery runs before DiscoveryFinished is broadcast.</summary>
        public static TimeSpan BluetoothDiscoveryDuration { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>Package names of other installed apps (they get a launch intent).</summary>
        public static ICollection<string> InstalledPackages { get; } = new HashSet<string>();

        /// <summary>Directory of the shared preferences files; in memory only when null.</summary>
        public static string SharedPreferencesDirectory { get; set; }

        /// <summary>Where Android.Util.Log writes; silent when null.</summary>
        public static TextWriter LogWriter { get; set; }

        /// <summary>How long Invoke and the driving methods wait for the UI thread.</summary>
        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        public static Application Application => (Application)Application.Context;

        public static Activity TopActivity => Invoke(() => ActivityStack.Top);

        public static IReadOnlyList<Activity> Activities => Invoke(() => ActivityStack.Activities.ToList());

        public static IReadOnlyList<Dialog> ShownDialogs
        {
            get
            {
                lock (Dialogs)
                {
                    return Dialogs.ToList();
                }
            }
        }

        /// <summary>Intents that left the app (web links, other apps, system screens).</summary>
        public static IReadOnlyList<Intent> ExternalIntents
        {
            get
            {
                lock (External)
                {
                    return External.ToList();
                }
            }
        }

        public static IReadOnlyList<IDictionary<string, string>> AnalyticsHits => Android.Gms.Analytics.GoogleAnalytics.SentHits;

        /// <summary>Exceptions thrown by messages on the UI thread (Android would have crashed).</summary>
        public static IReadOnlyList<Exception> UncaughtExceptions
        {
            get
            {
                lock (Uncaught)
                {
                    return Uncaught.ToList();
                }
            }
        }

        /// <summary>Creates the application (its [Application] class unless given), calls OnCreate and launches the MainLauncher activity.</summary>
        public static void Start(Type applicationType = null, Type launcherActivity = null)
        {
            Invoke(() =>
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
                var assembly = ResourceTable.AppResourceType?.Assembly ?? Assembly.GetEntryAssembly();
                applicationType = applicationType ?? assembly?.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
                var application = applicationType == null ? new Application() : CreateApplication(applicationType);
                application.OnCreate();
                launcherActivity = launcherActivity ?? (applicationType ?? typeof(Application)).Assembly.GetTypes()
                    .Concat(assembly?.GetTypes() ?? Type.EmptyTypes)
                    .FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                if (launcherActivity != null)
                {
                    application.StartActivity(new Intent(application, launcherActivity).AddFlags(ActivityFlags.NewTask));
                }
            });
            WaitForIdle();
        }

        private static Application CreateApplication(Type type)
        {
            var javaConstructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            try
            {
                return (Application)(javaConstructor != null
                    ? javaConstructor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                    : Activator.CreateInstance(type, true));
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Ends the app as its process would end: destroys every activity and dialog, drops the broadcast
        /// receivers and the preferences not kept in a folder, and forgets the recorded intents, hits and exceptions.</summary>
        public static void Stop()
        {
            Invoke(() =>
            {
                foreach (var activity in ActivityStack.Activities.AsEnumerable().Reverse().ToList())
                {
                    ActivityStack.Destroy(activity);
                    ActivityStack.Activities.Remove(activity);
                }

                foreach (var dialog in ShownDialogs)
                {
                    dialog.Dismiss();
                }
            });
            WaitForIdle();
            lock (External)
            {
                External.Clear();
            }

            lock (Uncaught)
            {
                Uncaught.Clear();
            }

            Android.Gms.Analytics.GoogleAnalytics.ClearHits();
            Broadcasts.Clear();
            Context.ForgetPreferences();
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception is rethrown here.</summary>
        public static void Invoke(Action action) => Looper.MainLooper.Invoke(action, Timeout);

        public static T Invoke<T>(Func<T> func)
        {
            var result = default(T);
            Invoke(() => { result = func(); });
            return result;
        }

        /// <summary>Waits until the UI thread has no message due and runs nothing.</summary>
        public static bool WaitForIdle(TimeSpan? timeout = null) => Looper.MainLooper.WaitForIdle(timeout ?? Timeout);

        /// <summary>Checks the condition on the UI thread, whenever idle, until it holds or the time is up.</summary>
        public static bool WaitUntil(Func<bool> condition, TimeSpan? timeout = null)
        {
            var deadline = DateTime.UtcNow + (timeout ?? Timeout);
            while (true)
            {
                WaitForIdle(deadline - DateTime.UtcNow > TimeSpan.Zero ? deadline - DateTime.UtcNow : TimeSpan.Zero);
                if (Invoke(condition))
                {
                    return true;
                }

                if (DateTime.UtcNow >= deadline)
                {
                    return false;
                }

                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Finds a view in the topmost window (the last dialog shown, else the top activity).</summary>
        public static View FindView(int id) => Invoke(() => FindShown(id) ?? Windows().Select(w => w.FindViewById(id)).FirstOrDefault(v => v != null));

        /// <summary>Taps a shown, enabled view; false when there is none.</summary>
        public static bool Click(int id) => Drive(() => Tap(FindShown(id)));

        /// <summary>Taps the shown, enabled view whose text is the given one.</summary>
        public static bool ClickText(string text) =>
            Drive(() => Tap(Windows().SelectMany(ShownViews).FirstOrDefault(v => v.Enabled && v is TextView t && string.Equals(t.Text, text, StringComparison.OrdinalIgnoreCase))));

        /// <summary>Types the text into a text view and presses the keyboard's Done key.</summary>
        public static bool SetText(int id, string text) => Drive(() =>
        {
            if (!(FindShown(id) is TextView view) || !view.Enabled)
            {
                return false;
            }

            view.RequestFocus();
            view.Text = view.Typed(text);
            view.OnEditorAction(ImeAction.Done);
            return true;
        });

        /// <summary>Presses Back: the last dialog shown gets it, else the top activity.</summary>
        public static void Back() => Drive(() =>
        {
            var dialog = TopDialog();
            if (dialog != null)
            {
                dialog.OnBackPressed();
            }
            else
            {
                ActivityStack.Top?.OnBackPressed();
            }

            return true;
        });

        /// <summary>The top activity's options menu items (id, title), as the action bar shows them.</summary>
        public static IReadOnlyList<KeyValuePair<int, string>> MenuItems =>
            Invoke(() => ActivityStack.Top?.OptionsMenu.Items.Where(i => i.Visible).Select(i => new KeyValuePair<int, string>(i.ItemId, i.Title)).ToList()
                         ?? new List<KeyValuePair<int, string>>());

        /// <summary>Selects an options menu item of the top activity; Android.Resource.Id.Home is the Up button.</summary>
        public static bool SelectMenuItem(int id) => Drive(() =>
        {
            var activity = ActivityStack.Top;
            if (activity == null)
            {
                return false;
            }

            var item = (IMenuItem)activity.OptionsMenu.Items.FirstOrDefault(i => i.ItemId == id && i.Visible && i.Enabled)
                       ?? (id == Android.Resource.Id.Home ? new MenuItem(id, null) : null);
            return item != null && activity.PerformOptionsItemSelected(item);
        });

        /// <summary>Taps a row of a list view.</summary>
        public static bool ClickItem(int listViewId, int position) => Drive(() =>
        {
            if (!(FindShown(listViewId) is ListView list) ||
                list.Adapter == null || position < 0 || position >= list.Adapter.Count || !list.Enabled)
            {
                return false;
            }

            list.PerformItemClick(list.GetChildAt(position), position, list.Adapter.GetItemId(position));
            return true;
        });

        /// <summary>Swipes a view pager to the given page.</summary>
        public static bool Swipe(int viewPagerId, int page) => Drive(() =>
        {
            if (!(FindShown(viewPagerId) is ViewPager pager) ||
                pager.Adapter == null || page < 0 || page >= pager.Adapter.Count)
            {
                return false;
            }

            pager.CurrentItem = page;
            return true;
        });

        /// <summary>The resource name of an id ("android:" for framework ids), or its hex value.</summary>
        public static string IdName(int id) =>
            ResourceTable.TryGetName(id, out var kind, out var name) ? (kind.StartsWith("android:", StringComparison.Ordinal) ? "android:" + name : name) : "0x" + id.ToString("x");

        /// <summary>The value of Resource.Id.name, or 0.</summary>
        public static int FindId(string name) => ResourceTable.GetId("id", name);

        /// <summary>A text picture of the top activity and the shown dialogs: title, menu, and every shown view with its id, text and state.</summary>
        public static string DescribeScreen() => Invoke(() =>
        {
            var text = new StringBuilder();
            var activity = ActivityStack.Top;
            if (activity != null)
            {
                text.AppendLine("Activity " + activity.GetType().Name + (activity.ActionBar.Title != null ? " \"" + activity.ActionBar.Title + "\"" : ""));
                var menu = activity.OptionsMenu.Items.Where(i => i.Visible).Select(i => IdName(i.ItemId) + (i.Title != null ? " \"" + i.Title + "\"" : "")).ToList();
                if (activity.ActionBar.DisplayHomeAsUp)
                {
                    menu.Insert(0, "android:Home (up)");
                }

                if (menu.Count > 0)
                {
                    text.AppendLine("  menu: " + string.Join(", ", menu));
                }

                Describe(activity.Decor, 1, text);
            }

            foreach (var dialog in VisibleDialogs())
            {
                text.AppendLine("Dialog" + (dialog.TitleText != null ? " \"" + dialog.TitleText + "\"" : ""));
                Describe(dialog.Decor, 1, text);
            }

            return text.ToString();
        });

        internal static void AddDialog(Dialog dialog)
        {
            lock (Dialogs)
            {
                Dialogs.Add(dialog);
            }
        }

        internal static void RemoveDialog(Dialog dialog)
        {
            lock (Dialogs)
            {
                Dialogs.Remove(dialog);
            }
        }

        internal static void AddExternalIntent(Intent intent)
        {
            lock (External)
            {
                External.Add(intent);
            }
        }

        internal static void ReportUncaughtException(Exception exception)
        {
            lock (Uncaught)
            {
                Uncaught.Add(exception);
            }

            Console.Error.WriteLine("Uncaught exception on the UI thread: " + exception);
            Java.Lang.Thread.DefaultUncaughtExceptionHandler?.UncaughtException(new Java.Lang.Thread("main"), exception as Java.Lang.Throwable ?? new Java.Lang.Throwable(exception.Message, exception));
        }

        private static Dialog TopDialog() => VisibleDialogs().LastOrDefault();

        // Dialogs of the top activity, or of no activity; those of covered activities are not on screen.
        private static IEnumerable<Dialog> VisibleDialogs() =>
            ShownDialogs.Where(d => ActivityStack.FindActivity(d.Context) is var owner && (owner == null || owner == ActivityStack.Top));

        private static IEnumerable<View> Windows()
        {
            foreach (var dialog in VisibleDialogs().Reverse())
            {
                yield return dialog.Decor;
            }

            if (ActivityStack.Top?.Decor != null)
            {
                yield return ActivityStack.Top.Decor;
            }
        }

        // Views on screen: visible ones, and of a view pager only the current page.
        private static IEnumerable<View> ShownViews(View view)
        {
            if (view.Visibility != ViewStates.Visible || !view.IsAttachedToWindow)
            {
                return Enumerable.Empty<View>();
            }

            var children = view is ViewPager pager ? pager.CurrentPageViews : view is ViewGroup group ? group.Children : Enumerable.Empty<View>();
            return new[] { view }.Concat(children.ToList().SelectMany(ShownViews));
        }

        private static View FindShown(int id) => id == View.NoId ? null : Windows().SelectMany(ShownViews).FirstOrDefault(v => v.Id == id);

        // As a touch does: the view, or else the nearest enclosing view that takes clicks (a button always does).
        private static bool Tap(View view)
        {
            for (; view != null && view.Enabled; view = view.Parent as View)
            {
                if (view.PerformClick() || view is Button)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool Drive(Func<bool> action)
        {
            WaitForIdle();
            var done = Invoke(action);
            WaitForIdle();
            return done;
        }

        private static void Describe(View view, int depth, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var plainLayout = view.Id == View.NoId && (view.GetType() == typeof(FrameLayout) || view.GetType() == typeof(LinearLayout) || view.GetType() == typeof(ScrollView));
            if (!plainLayout && view.Id != Android.Resource.Id.Content)
            {
                var line = new StringBuilder(new string(' ', depth * 2)).Append(view.GetType().Name);
                if (view.Id != View.NoId)
                {
                    line.Append(" #").Append(IdName(view.Id));
                }

                if (view is TextView textView && textView.Text.Length > 0)
                {
                    line.Append(" \"").Append(textView.Text.Replace("\n", "\\n")).Append('"');
                }

                if (view is Switch sw && (sw.TextOn != null || sw.TextOff != null))
                {
                    line.Append(" (").Append(sw.Checked ? sw.TextOn : sw.TextOff).Append(')');
                }

                if (view is CompoundButton button)
                {
                    line.Append(button.Checked ? " [x]" : " [ ]");
                }

                if (view is ImageView image && image.Drawable?.ResourceName != null)
                {
                    line.Append(" <").Append(image.Drawable.ResourceName).Append('>');
                }

                if (view is ViewPager pager && pager.Adapter != null)
                {
                    line.Append(" page ").Append(pager.CurrentItem + 1).Append('/').Append(pager.Adapter.Count);
                }

                if (view is ListView list && list.CheckedItemPosition >= 0)
                {
                    line.Append(" checked row ").Append(list.CheckedItemPosition);
                }

                if (!view.Enabled)
                {
                    line.Append(" (disabled)");
                }

                if (view.Selected)
                {
                    line.Append(" (selected)");
                }

                text.AppendLine(line.ToString());
                depth++;
            }

            if (view is ViewGroup group)
            {
                var children = view is ViewPager viewPager ? viewPager.CurrentPageViews : group.Children;
                foreach (var child in children.ToList())
                {
                    Describe(child, depth, text);
                }
            }
        }
    }
}
