// Stand-in for Android.Views.LayoutInflater and MenuInflater (Mono.Android): builds view trees from the app's
// Resources/layout XML and menus from Resources/menu XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message, Exception cause) : base(message, cause)
        {
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly Dictionary<string, Type> ViewTypes = new Dictionary<string, Type>();

        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater FromContext(Context context) => (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var document = ResourceTable.LoadXml("layout", resource, out var name);
            var element = document.Root;
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true", null);
                }

                InflateChildren(element, root, name);
                return root;
            }

            var view = CreateView(element, name);
            InflateChildren(element, view, name);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            // With a root but attachToRoot false, Android still gives the view layout params
            // generated from the root, but this stub ignores the root in that case.
            return view;
        }

        // Children are inflated and finished before they are added to their parent; the parent finishes last.
        private void InflateChildren(XElement element, View parent, string layout)
        {
            foreach (var child in element.Elements())
            {
                var group = parent as ViewGroup ?? throw new InflateException(Where(child, layout) + ": " + parent.GetType().Name + " cannot have children", null);
                switch (child.Name.LocalName)
                {
                    case "include":
                        Include(child, group, layout);
                        break;
                    case "fragment":
                        AddFragment(child, group, layout);
                        break;
                    case "requestFocus":
                        parent.RequestFocus();
                        break;
                    default:
                        var view = CreateView(child, layout);
                        InflateChildren(child, view, layout);
                        group.AddView(view);
                        break;
                }
            }

            parent.PerformFinishInflate();
        }

        private void Include(XElement include, ViewGroup parent, string layout)
        {
            var reference = ResourceTable.ParseReference((string)include.Attribute("layout"));
            var id = reference == null ? 0 : ResourceTable.GetId("layout", reference.Value.Name);
            if (id == 0)
            {
                throw new InflateException(Where(include, layout) + ": <include /> names no known layout", null);
            }

            var document = ResourceTable.LoadXml("layout", id, out var name);
            if (document.Root.Name.LocalName == "merge")
            {
                InflateChildren(document.Root, parent, name);
                return;
            }

            // Android also applies the include tag's layout_width, layout_height and other layout
            // attributes to the included view, but this stub carries over only id and visibility.
            var view = CreateView(document.Root, name);
            var attributes = new XmlAttributeSet(include);
            if (attributes.GetAndroid("id") != null)
            {
                view.Id = ResourceTable.ResolveId(attributes.GetAndroid("id"));
            }

            switch (attributes.GetAndroid("visibility"))
            {
                case "visible":
                    view.Visibility = ViewStates.Visible;
                    break;
                case "invisible":
                    view.Visibility = ViewStates.Invisible;
                    break;
                case "gone":
                    view.Visibility = ViewStates.Gone;
                    break;
            }

            InflateChildren(document.Root, view, name);
            parent.AddView(view);
        }

        // A <fragment> becomes a frame with the fragment's id, filled by the activity's fragment manager.
        private void AddFragment(XElement element, ViewGroup parent, string layout)
        {
            var attributes = new XmlAttributeSet(element);
            var typeName = attributes.GetAndroid("name") ?? (string)element.Attribute("class");
            var type = FindType(typeName) ?? throw new InflateException(Where(element, layout) + ": fragment class " + typeName + " not found", null);
            var activity = ActivityStack.FindActivity(Context) ?? throw new InflateException(Where(element, layout) + ": <fragment> needs an activity context", null);
            var frame = new Android.Widget.FrameLayout(Context, attributes);
            parent.AddView(frame);
            activity.FragmentManager.BeginTransaction()
                .Add(frame.Id, (Fragment)Activator.CreateInstance(type), attributes.GetAndroid("tag"))
                .Commit();
        }

        private View CreateView(XElement element, string layout)
        {
            var tag = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = ResolveViewType(tag) ?? throw new InflateException(Where(element, layout) + ": Error inflating class " + tag + " (not found)", null);
            var constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null)
                              ?? throw new InflateException(Where(element, layout) + ": Error inflating class " + tag + " (no (Context, IAttributeSet) constructor)", null);
            try
            {
                return (View)constructor.Invoke(new object[] { Context, new XmlAttributeSet(element) });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException(Where(element, layout) + ": Error inflating class " + tag, e.InnerException);
            }
        }

        private static Type ResolveViewType(string tag)
        {
            lock (ViewTypes)
            {
                if (!ViewTypes.TryGetValue(tag, out var type))
                {
                    // For a bare tag Android tries the android.widget, android.webkit and
                    // android.app packages and then android.view, but this stub looks only in
                    // Android.Widget and Android.Views of its own assembly.
                    type = tag.Contains('.')
                        ? FindType(tag)
                        : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
                    if (type != null && !typeof(View).IsAssignableFrom(type))
                    {
                        type = null;
                    }

                    ViewTypes[tag] = type;
                }

                return type;
            }
        }

        // Fully-qualified names match a loaded type's full name, ignoring case (so Java-style package names work too).
        internal static Type FindType(string name)
        {
            if (name == null)
            {
                return null;
            }

            name = name.Replace('$', '+');
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                var type = assembly.GetType(name, false, true);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        private static string Where(XElement element, string layout) =>
            "res/layout/" + layout + ".xml line #" + (((IXmlLineInfo)element).HasLineInfo() ? ((IXmlLineInfo)element).LineNumber : 0);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        IMenuItem SetTitle(string title);
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title)
        {
            ItemId = id;
            Title = title;
        }

        public int ItemId { get; }

        internal string Title { get; private set; }

        internal bool Visible { get; set; } = true;

        internal bool Enabled { get; set; } = true;

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context)
        {
            Context = context;
        }

        internal Context Context { get; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var document = ResourceTable.LoadXml("menu", menuRes, out _);
            // Android builds nested menu elements into submenus, but this stub adds every item at
            // any depth straight to the one menu.
            foreach (var item in document.Root.Descendants("item"))
            {
                var attributes = new XmlAttributeSet(item);
                var title = attributes.GetAndroid("title");
                ((Menu)menu).Items.Add(new MenuItem(ResourceTable.ResolveId(attributes.GetAndroid("id")), title == null ? null : ResourceTable.ResolveText(title))
                {
                    Visible = attributes.GetAndroid("visible") != "false",
                    Enabled = attributes.GetAndroid("enabled") != "false"
                });
            }
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() : base(null)
        {
        }

        protected ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal int Theme { get; private set; }

        /// <summary>
        /// This stub only records the id, but Android's ContextThemeWrapper also applies the theme
        /// to the context it wraps.
        /// </summary>
        public virtual void SetTheme(int resid) => Theme = resid;
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display : Java.Lang.Object
    {
        public void GetRealSize(Android.Graphics.Point outSize)
        {
            var metrics = Resources.Instance.DisplayMetrics;
            outSize.Set(metrics.WidthPixels, metrics.HeightPixels);
        }
    }

    public class MotionEvent : Java.Lang.Object
    {
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public enum ImeAction
    {
        ImeNull = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// This stub hides no keyboard and reports true for any non-null window token.
        /// </summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}
