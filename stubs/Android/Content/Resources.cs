// Stand-in for Android.Content.Res (Mono.Android): Resources, TypedArray and ColorStateList, read from the app's
// Resources/ directory (values/*.xml, layout, menu, drawable, color) and its generated Resource class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        /// <summary>
        /// A known drawable id that has no file behind it gives an empty GradientDrawable through
        /// LoadDrawable, where Android throws Resources.NotFoundException.
        /// </summary>
        public Drawable GetDrawable(int id) => ResourceTable.LoadDrawable(ResourceTable.NameOf(id, "drawable"));

        public Color GetColor(int id)
        {
            var name = ResourceTable.NameOf(id, "color");
            return ResourceTable.ParseColor("@color/" + name) ?? throw new NotFoundException("Color resource " + name + " has no value");
        }

        public string GetString(int id) => ResourceTable.ResolveText("@string/" + ResourceTable.NameOf(id, "string"));

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        internal int[][] States { get; }

        internal int[] Colors { get; }

        public int DefaultColor => Colors.Length == 0 ? 0 : Colors[Array.FindIndex(States, s => s.Length == 0) is var i && i >= 0 ? i : 0];
    }

    public class TypedArray : Java.Lang.Object
    {
        private readonly string[] _names;
        private readonly string[] _values;

        /// <summary>
        /// Values come only from attributes written in an XmlAttributeSet, so with any other set
        /// every index is empty; styles, default styles and the theme are not consulted, unlike
        /// Android.
        /// </summary>
        internal TypedArray(Context context, IAttributeSet set, int[] attrs)
        {
            _names = new string[attrs?.Length ?? 0];
            _values = new string[_names.Length];
            var xml = set as XmlAttributeSet;
            for (var i = 0; i < _values.Length; i++)
            {
                if (ResourceTable.TryGetName(attrs[i], out var kind, out var name))
                {
                    _names[i] = name;
                    if (xml != null)
                    {
                        _values[i] = kind == "attr" ? xml.GetCustom(name) : xml.GetAndroid(name);
                    }
                }
            }
        }

        public Color GetColor(int index, int defValue) => ResourceTable.ParseColor(Value(index)) ?? new Color(defValue);

        public ColorStateList GetColorStateList(int index)
        {
            var raw = Value(index);
            return raw == null ? null : ResourceTable.LoadColorStateList(raw);
        }

        public Drawable GetDrawable(int index)
        {
            var raw = Value(index);
            return raw == null ? null : ResourceTable.LoadDrawableReference(raw);
        }

        public int GetInt(int index, int defValue) => GetInteger(index, defValue);

        public int GetInteger(int index, int defValue)
        {
            var raw = Value(index);
            return raw == null ? defValue : ResourceTable.ParseInteger(_names[index], raw);
        }

        /// <summary>
        /// Math.Round rounds halves to even and lets small sizes reach 0, so 2.5px gives 2 and
        /// 0.4px gives 0; Android rounds 2.5 up to 3 and turns any nonzero size into at least 1
        /// pixel.
        /// </summary>
        public int GetDimensionPixelSize(int index, int defValue)
        {
            var raw = Value(index);
            return raw == null ? defValue : (int)Math.Round(ResourceTable.ParseDimension(raw));
        }

        /// <summary>
        /// Does nothing here, so the array stays usable; Android returns it to a shared pool, and
        /// later calls on it throw.
        /// </summary>
        public void Recycle()
        {
        }

        private string Value(int index) => index >= 0 && index < _values.Length ? _values[index] : null;
    }

    // Reads the app's Resource class by reflection and its Resources/ directory.
    internal static class ResourceTable
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        private static readonly object Gate = new object();
        private static Dictionary<int, (string Kind, string Name)> _byId;
        private static Dictionary<(string, string), int> _byName;
        private static Dictionary<(string, string), string> _values;
        private static Dictionary<string, Dictionary<string, int>> _attrValues;
        private static Dictionary<string, (string Parent, Dictionary<string, string> Items)> _styles;
        private static readonly Dictionary<string, XDocument> Documents = new Dictionary<string, XDocument>();

        internal static Type AppResourceType => AndroidHost.ResourceType ?? FindDesignerType();

        internal static string Directory => AndroidHost.ResourceDirectory ?? System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Reset()
        {
            lock (Gate)
            {
                _byId = null;
                Documents.Clear();
            }
        }

        private static Type FindDesignerType()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }

                foreach (ResourceDesignerAttribute attribute in assembly.GetCustomAttributes(typeof(ResourceDesignerAttribute), false))
                {
                    if (attribute.IsApplication)
                    {
                        return assembly.GetType(attribute.FullName);
                    }
                }
            }

            return null;
        }

        private static void EnsureLoaded()
        {
            lock (Gate)
            {
                if (_byId != null)
                {
                    return;
                }

                var byId = new Dictionary<int, (string, string)>();
                var byName = new Dictionary<(string, string), int>();
                AddIds(typeof(Android.Resource), "android:", byId, byName);
                var app = AppResourceType;
                if (app != null)
                {
                    AddIds(app, "", byId, byName);
                }

                _values = new Dictionary<(string, string), string>();
                _attrValues = new Dictionary<string, Dictionary<string, int>>();
                _styles = new Dictionary<string, (string, Dictionary<string, string>)>();
                // Only the unqualified values folder is read; values-* folders for other
                // configurations are ignored, while Android picks among them by device
                // configuration.
                var valuesDirectory = System.IO.Path.Combine(Directory, "values");
                if (System.IO.Directory.Exists(valuesDirectory))
                {
                    foreach (var file in System.IO.Directory.GetFiles(valuesDirectory, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                    {
                        ReadValues(XDocument.Load(file));
                    }
                }

                _byName = byName;
                _byId = byId;
            }
        }

        private static void AddIds(Type resourceType, string prefix, Dictionary<int, (string, string)> byId, Dictionary<(string, string), int> byName)
        {
            foreach (var nested in resourceType.GetNestedTypes())
            {
                var kind = prefix + KindOf(nested.Name);
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType != typeof(int) || kind.EndsWith("styleable", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    var id = (int)field.GetValue(null);
                    byName[(kind, field.Name)] = id;
                    byId[id] = (kind, field.Name);
                }
            }
        }

        private static string KindOf(string className)
        {
            switch (className)
            {
                case "Attribute":
                    return "attr";
                case "Dimension":
                    return "dimen";
                case "Boolean":
                    return "bool";
                default:
                    return className.ToLowerInvariant();
            }
        }

        private static void ReadValues(XDocument document)
        {
            foreach (var element in document.Root.Elements())
            {
                var name = (string)element.Attribute("name");
                var kind = element.Name.LocalName;
                switch (kind)
                {
                    case "style":
                        var parent = (string)element.Attribute("parent");
                        if (parent == null && name.Contains('.'))
                        {
                            parent = name.Substring(0, name.LastIndexOf('.'));
                        }

                        _styles[name] = (parent, element.Elements("item").ToDictionary(i => (string)i.Attribute("name"), i => i.Value.Trim()));
                        break;
                    case "attr":
                        ReadAttr(element);
                        break;
                    case "declare-styleable":
                        foreach (var attr in element.Elements("attr"))
                        {
                            ReadAttr(attr);
                        }

                        break;
                    case "item":
                        _values[((string)element.Attribute("type"), name)] = element.Value.Trim();
                        break;
                    case "string":
                        // String values keep their whitespace as written, while Android collapses
                        // runs of whitespace outside quotes.
                        _values[(kind, name)] = element.Value;
                        break;
                    default:
                        _values[(kind, name)] = element.Value.Trim();
                        break;
                }
            }
        }

        private static void ReadAttr(XElement attr)
        {
            var values = attr.Elements().Where(e => e.Name.LocalName == "enum" || e.Name.LocalName == "flag").ToList();
            if (values.Count > 0)
            {
                _attrValues[(string)attr.Attribute("name")] = values.ToDictionary(e => (string)e.Attribute("name"), e => ParseNumber((string)e.Attribute("value")));
            }
        }

        internal static bool TryGetName(int id, out string kind, out string name)
        {
            EnsureLoaded();
            var found = _byId.TryGetValue(id, out var entry);
            kind = entry.Kind;
            name = entry.Name;
            return found;
        }

        internal static string NameOf(int id, string expectedKind)
        {
            if (!TryGetName(id, out var kind, out var name) || (kind != expectedKind && kind != "android:" + expectedKind))
            {
                throw new Resources.NotFoundException(string.Format(CultureInfo.InvariantCulture, "Resource ID #0x{0:x} ({1}) not found", id, expectedKind));
            }

            return name;
        }

        internal static int GetId(string kind, string name)
        {
            EnsureLoaded();
            return _byName.TryGetValue((kind, name), out var id) ? id : 0;
        }

        internal static int RegisterId(string name)
        {
            EnsureLoaded();
            lock (Gate)
            {
                if (!_byName.TryGetValue(("id", name), out var id))
                {
                    // Ids that the Resource class lacks are made up at run time by counting on
                    // from 0x7f7f0000, so with 120 names known the next is 0x7f7f0078; Android
                    // assigns all such ids at build time.
                    id = 0x7f7f0000 + _byName.Count;
                    _byName[("id", name)] = id;
                    _byId[id] = ("id", name);
                }

                return id;
            }
        }

        // "@[+][android:]type/name" -> (kind, name); null for anything else.
        internal static (string Kind, string Name)? ParseReference(string raw)
        {
            if (string.IsNullOrEmpty(raw) || raw[0] != '@' || !raw.Contains('/'))
            {
                return null;
            }

            var text = raw.Substring(raw.StartsWith("@+", StringComparison.Ordinal) ? 2 : 1);
            var slash = text.IndexOf('/');
            return (text.Substring(0, slash), text.Substring(slash + 1));
        }

        internal static int ResolveId(string raw)
        {
            var reference = ParseReference(raw);
            if (reference == null)
            {
                return View.NoId;
            }

            var id = GetId(reference.Value.Kind, reference.Value.Name);
            return id != 0 ? id : reference.Value.Kind == "id" ? RegisterId(reference.Value.Name) : View.NoId;
        }

        // Follows references into values/*.xml until a plain value (or a file-based reference) remains.
        internal static string Dereference(string raw)
        {
            EnsureLoaded();
            for (var depth = 0; depth < 10; depth++)
            {
                var reference = ParseReference(raw);
                if (reference == null || !_values.TryGetValue((reference.Value.Kind, reference.Value.Name), out var value))
                {
                    return raw;
                }

                raw = value;
            }

            return raw;
        }

        internal static string ResolveText(string raw)
        {
            if (raw == null)
            {
                return null;
            }

            var value = Dereference(raw);
            if (ParseReference(value) is var reference && reference != null && reference.Value.Kind == "string")
            {
                throw new Resources.NotFoundException("String resource " + reference.Value.Name + " not found");
            }

            return Unescape(value);
        }

        private static string Unescape(string text)
        {
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }

            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
        }

        internal static Color? ParseColor(string raw)
        {
            if (raw == null)
            {
                return null;
            }

            var value = Dereference(raw);
            if (value.StartsWith("#", StringComparison.Ordinal))
            {
                var hex = value.Substring(1);
                if (hex.Length == 3 || hex.Length == 4)
                {
                    hex = string.Concat(hex.Select(c => new string(c, 2)));
                }

                if (hex.Length == 6)
                {
                    hex = "FF" + hex;
                }

                return new Color(unchecked((int)uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture)));
            }

            switch (value)
            {
                case "@android:color/white":
                    return new Color(unchecked((int)0xFFFFFFFF));
                case "@android:color/black":
                    return new Color(unchecked((int)0xFF000000));
                case "@android:color/transparent":
                    return new Color(0);
            }

            var list = ParseReference(value) is var reference && reference != null && reference.Value.Kind == "color" ? LoadColorStateList(value) : null;
            return list == null ? null : new Color(list.DefaultColor);
        }

        internal static ColorStateList LoadColorStateList(string raw)
        {
            var value = Dereference(raw);
            var reference = ParseReference(value);
            var file = reference != null && reference.Value.Kind == "color" ? FindFile("color", reference.Value.Name) : null;
            if (file == null)
            {
                var color = ParseColor(value);
                return color == null ? null : new ColorStateList(new[] { new int[0] }, new[] { color.Value.ToArgb() });
            }

            var items = Load(file).Root.Elements("item").ToList();
            return new ColorStateList(
                items.Select(i => i.Attributes().Where(a => a.Name.LocalName.StartsWith("state_", StringComparison.Ordinal))
                    .Select(a => (a.Value == "true" ? 1 : -1) * GetId("android:attr", StateName(a.Name.LocalName))).ToArray()).ToArray(),
                items.Select(i => (ParseColor((string)i.Attribute(XName.Get("color", AndroidNs))) ?? new Color(0)).ToArgb()).ToArray());
        }

        private static string StateName(string attribute) =>
            string.Concat(attribute.Split('_').Select(p => p.Length == 0 ? p : char.ToUpperInvariant(p[0]) + p.Substring(1)));

        internal static float ParseDimension(string raw)
        {
            var value = Dereference(raw).Trim();
            var metrics = Resources.Instance.DisplayMetrics;
            var units = new[] { ("dip", metrics.Density), ("dp", metrics.Density), ("sp", metrics.ScaledDensity), ("px", 1f), ("pt", metrics.Xdpi / 72f), ("in", metrics.Xdpi), ("mm", metrics.Xdpi / 25.4f) };
            foreach (var (suffix, factor) in units)
            {
                if (value.EndsWith(suffix, StringComparison.Ordinal))
                {
                    return float.Parse(value.Substring(0, value.Length - suffix.Length), CultureInfo.InvariantCulture) * factor;
                }
            }

            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        internal static int ParseInteger(string attrName, string raw)
        {
            var value = Dereference(raw).Trim();
            if (attrName != null && _attrValues.TryGetValue(attrName, out var named))
            {
                var total = 0;
                var matched = false;
                foreach (var part in value.Split('|'))
                {
                    if (named.TryGetValue(part.Trim(), out var number))
                    {
                        total |= number;
                        matched = true;
                    }
                }

                if (matched)
                {
                    return total;
                }
            }

            return ParseNumber(value);
        }

        private static int ParseNumber(string value) =>
            value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? unchecked((int)uint.Parse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture))
                : int.Parse(value, CultureInfo.InvariantCulture);

        // Looks an attribute up in a style and its parents ("android:text" for framework attributes).
        internal static string StyleItem(string styleReference, string itemName)
        {
            EnsureLoaded();
            var name = ParseReference(styleReference)?.Name;
            for (var depth = 0; name != null && depth < 10; depth++)
            {
                if (!_styles.TryGetValue(name, out var style))
                {
                    return null;
                }

                if (style.Items.TryGetValue(itemName, out var value))
                {
                    return value;
                }

                name = style.Parent == null ? null : ParseReference(style.Parent)?.Name ?? style.Parent;
            }

            return null;
        }

        internal static string FindFile(string kind, string name)
        {
            var root = Directory;
            if (!System.IO.Directory.Exists(root))
            {
                return null;
            }

            // Folders are taken shortest name first, so drawable comes before drawable-hdpi
            // whatever the device; Android picks the qualified folder that best matches the
            // configuration.
            foreach (var folder in System.IO.Directory.GetDirectories(root)
                         .Where(d => System.IO.Path.GetFileName(d) == kind || System.IO.Path.GetFileName(d).StartsWith(kind + "-", StringComparison.Ordinal))
                         .OrderBy(d => d.Length))
            {
                var file = System.IO.Directory.GetFiles(folder).FirstOrDefault(f => System.IO.Path.GetFileName(f).Split('.')[0] == name);
                if (file != null)
                {
                    return file;
                }
            }

            return null;
        }

        internal static XDocument Load(string file)
        {
            lock (Gate)
            {
                if (!Documents.TryGetValue(file, out var document))
                {
                    document = XDocument.Load(file, LoadOptions.SetLineInfo);
                    Documents[file] = document;
                }

                return document;
            }
        }

        internal static XDocument LoadXml(string kind, int id, out string name)
        {
            name = NameOf(id, kind);
            var file = FindFile(kind, name) ?? throw new Resources.NotFoundException(string.Format(CultureInfo.InvariantCulture, "File res/{0}/{1}.xml not found in {2}", kind, name, Directory));
            return Load(file);
        }

        internal static Drawable LoadDrawableReference(string raw)
        {
            var value = Dereference(raw);
            var reference = ParseReference(value);
            if (reference != null && reference.Value.Kind == "drawable")
            {
                return LoadDrawable(reference.Value.Name);
            }

            var color = ParseColor(value);
            if (color == null)
            {
                return null;
            }

            var drawable = new GradientDrawable();
            drawable.SetColor(color.Value);
            return drawable;
        }

        // Drawables are blank stand-ins of the right kind: shapes are GradientDrawables, selectors StateListDrawables,
        // images BitmapDrawables sized from the file.
        internal static Drawable LoadDrawable(string name)
        {
            EnsureLoaded();
            Drawable drawable;
            if (_values.ContainsKey(("drawable", name)))
            {
                drawable = LoadDrawableReference("@drawable/" + name) ?? new GradientDrawable();
            }
            else
            {
                var file = FindFile("drawable", name) ?? FindFile("mipmap", name);
                if (file == null)
                {
                    drawable = new GradientDrawable();
                }
                else if (file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    var root = Load(file).Root;
                    switch (root.Name.LocalName)
                    {
                        case "selector":
                            var list = new StateListDrawable();
                            foreach (var item in root.Elements("item"))
                            {
                                var states = item.Attributes().Where(a => a.Name.LocalName.StartsWith("state_", StringComparison.Ordinal))
                                    .Select(a => (a.Value == "true" ? 1 : -1) * GetId("android:attr", StateName(a.Name.LocalName))).ToArray();
                                var inner = (string)item.Attribute(XName.Get("drawable", AndroidNs));
                                list.AddState(states, inner == null ? new GradientDrawable() : LoadDrawableReference(inner) ?? new GradientDrawable());
                            }

                            drawable = list;
                            break;
                        case "bitmap":
                            drawable = new BitmapDrawable(null);
                            break;
                        default:
                            var shape = new GradientDrawable();
                            var solid = root.Element("solid");
                            var color = solid == null ? null : ParseColor((string)solid.Attribute(XName.Get("color", AndroidNs)));
                            if (color != null)
                            {
                                shape.SetColor(color.Value);
                            }

                            drawable = shape;
                            break;
                    }
                }
                else
                {
                    var bytes = File.ReadAllBytes(file);
                    drawable = new BitmapDrawable(BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
                }
            }

            drawable.ResourceName = name;
            return drawable;
        }
    }
}
