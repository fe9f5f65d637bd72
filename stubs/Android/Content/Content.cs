// Stand-in for Android.Content (Mono.Android): contexts, intents, broadcast receivers and dialog interfaces.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string WindowService = "window";
        public const string InputMethodService = "input_method";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Resources Resources => Resources.Instance;

        public virtual Context ApplicationContext => Application.Context;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService:
                    return new LayoutInflater(this);
                case WindowService:
                    return new WindowManager();
                case InputMethodService:
                    return new InputMethodManager();
                default:
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent) => ActivityStack.Start(this, intent, -1, null);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => RegisterReceiver(receiver, filter, null, null);

        /// <summary>
        /// broadcastPermission is ignored and null is returned in every case, while Android
        /// enforces the permission and returns the latest matching sticky broadcast, if there is
        /// one.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, string broadcastPermission, Handler scheduler)
        {
            Broadcasts.Register(false, this, receiver, filter, scheduler?.Looper);
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (!Broadcasts.Unregister(false, receiver))
            {
                throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
            }
        }

        public void SendBroadcast(Intent intent) => Broadcasts.Send(false, intent);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(this, set, attrs);

        /// <summary>
        /// defStyleAttr and defStyleRes are ignored here; Android also resolves values from the
        /// default style and the theme, while this stub reads only the attribute set.
        /// </summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(this, set, attrs);
    }

    public class ContextWrapper : Context
    {
        private Context _base;

        public ContextWrapper(Context @base)
        {
            _base = @base;
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context BaseContext => _base;

        protected virtual void AttachBaseContext(Context @base)
        {
            if (_base != null)
            {
                throw new Java.Lang.IllegalStateException("Base context already set");
            }

            _base = @base;
        }

        internal void PerformAttachBaseContext(Context @base) => AttachBaseContext(@base);
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";

        private Bundle _extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// packageContext is ignored here; Android takes the package name for the component from
        /// it.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public ActivityFlags Flags { get; set; }

        public Bundle Extras => _extras;

        internal Type Component { get; }

        internal string Package { get; set; }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public int GetIntExtra(string name, int defaultValue) =>
            _extras != null && _extras.Values.TryGetValue(name, out var value) && value is int i ? i : defaultValue;

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public Java.Lang.Object GetParcelableExtra(string name) => _extras?.GetParcelable(name);

        internal Intent Put(string name, object value)
        {
            (_extras ?? (_extras = new Bundle())).Values[name] = value;
            return this;
        }

        public override string ToString() =>
            "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "") +
            (Package != null ? "pkg=" + Package + " " : "") + (Component != null ? "cmp=" + Component.Name + " " : "") + "}";
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public void AddAction(string action) => _actions.Add(action);

        public bool MatchAction(string action) => action != null && _actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    internal static class Broadcasts
    {
        private sealed class Registration
        {
            public bool Local;
            public Context Context;
            public BroadcastReceiver Receiver;
            public IntentFilter Filter;
            public Looper Looper;
        }

        private static readonly List<Registration> Registrations = new List<Registration>();

        internal static void Register(bool local, Context context, BroadcastReceiver receiver, IntentFilter filter, Looper looper)
        {
            lock (Registrations)
            {
                Registrations.Add(new Registration { Local = local, Context = context, Receiver = receiver, Filter = filter, Looper = looper ?? Looper.MainLooper });
            }
        }

        internal static void Clear()
        {
            lock (Registrations)
            {
                Registrations.Clear();
            }
        }

        internal static bool Unregister(bool local, BroadcastReceiver receiver)
        {
            lock (Registrations)
            {
                return Registrations.RemoveAll(r => r.Local == local && r.Receiver == receiver) > 0;
            }
        }

        // Delivery is asynchronous, on the looper the receiver was registered with, as long as it is still registered.
        internal static bool Send(bool local, Intent intent)
        {
            List<Registration> matches;
            lock (Registrations)
            {
                matches = Registrations.Where(r => r.Local == local && r.Filter.MatchAction(intent.Action)).ToList();
            }

            foreach (var registration in matches)
            {
                registration.Looper.Post(() =>
                {
                    bool stillRegistered;
                    lock (Registrations)
                    {
                        stillRegistered = Registrations.Contains(registration);
                    }

                    if (stillRegistered)
                    {
                        registration.Receiver.OnReceive(registration.Context, intent);
                    }
                });
            }

            return matches.Count > 0;
        }
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();

        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 0x20,
        Orientation = 0x80
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        // Only the packages the host lists as installed have a launch intent.
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            lock (AndroidHost.InstalledPackages)
            {
                if (packageName == null || !AndroidHost.InstalledPackages.Contains(packageName))
                {
                    return null;
                }
            }

            return new Intent(Intent.ActionMain) { Package = packageName };
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string _value;

        private Uri(string value)
        {
            _value = value;
        }

        /// <summary>
        /// The string is stored as given, and null throws ArgumentNullException in this stub,
        /// unlike Android, which throws NullPointerException.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public override string ToString() => _value;
    }
}
