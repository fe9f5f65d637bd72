// Stand-in for Android.Util (Mono.Android): attribute sets from layout XML, dimensions, display metrics and Log.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        string GetAttributeValue(string @namespace, string name);
    }

    // The attributes of one layout element, with the element's style="@style/..." as fallback.
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly XElement _element;

        internal XmlAttributeSet(XElement element)
        {
            _element = element;
        }

        public string GetAttributeValue(string @namespace, string name) =>
            (string)_element.Attribute(XName.Get(name, @namespace ?? "")) ?? StyleItem(@namespace == ResourceTable.AndroidNs ? "android:" + name : name);

        internal string GetAndroid(string name) => GetAttributeValue(ResourceTable.AndroidNs, name);

        internal string GetCustom(string name) =>
            _element.Attributes().FirstOrDefault(a => a.Name.LocalName == name && !a.IsNamespaceDeclaration && a.Name.NamespaceName != ResourceTable.AndroidNs)?.Value
            ?? StyleItem(name);

        private string StyleItem(string item)
        {
            var style = (string)_element.Attribute("style");
            return style == null ? null : ResourceTable.StyleItem(style, item);
        }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }

    /// <summary>
    /// A new DisplayMetrics here holds fixed values for a 1080 by 1920 screen at density 3, but
    /// Android's starts at zeroes until it is filled from a display.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 3f;

        public float ScaledDensity { get; set; } = 3f;

        public float Xdpi { get; set; } = 480f;

        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip:
                    return value * metrics.Density;
                case ComplexUnitType.Sp:
                    return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt:
                    return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In:
                    return value * metrics.Xdpi;
                case ComplexUnitType.Mm:
                    return value * metrics.Xdpi / 25.4f;
                default:
                    return value;
            }
        }
    }

    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7
    }

    // Logcat goes to AndroidHost.LogWriter, or nowhere when it is not set.
    public static class Log
    {
        private static readonly object Gate = new object();

        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            var writer = AndroidHost.LogWriter;
            if (writer == null)
            {
                return 0;
            }

            var line = string.Format("{0} {1}/{2}: {3}", DateTime.Now.ToString("HH:mm:ss.fff"), priority.ToString()[0], tag, msg);
            lock (Gate)
            {
                writer.WriteLine(line);
            }

            // Android returns the number of bytes written to logcat, but this stub returns the
            // character count of its own formatted line, and 0 when no writer is set.
            return line.Length;
        }
    }
}
