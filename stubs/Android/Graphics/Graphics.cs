// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): colours, geometry, bitmaps (size only)
// and blank drawables; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            _argb = unchecked((a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | (b & 0xFF));
        }

        public static Color Red => new Color(255, 0, 0);

        public byte A => (byte)(_argb >> 24);

        public byte R => (byte)(_argb >> 16);

        public byte G => (byte)(_argb >> 8);

        public byte B => (byte)_argb;

        public int ToArgb() => _argb;

        public static implicit operator int(Color color) => color._argb;

        public static bool operator ==(Color left, Color right) => left._argb == right._argb;

        public static bool operator !=(Color left, Color right) => left._argb != right._argb;

        public bool Equals(Color other) => _argb == other._argb;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => _argb;

        public override string ToString() => "#" + unchecked((uint)_argb).ToString("X8", CultureInfo.InvariantCulture);
    }

    public class Point : Java.Lang.Object
    {
        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public void Set(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }
    }

    public class Canvas : Java.Lang.Object
    {
        private int _saveCount = 1;

        /// <summary>
        /// Scale and Translate have empty bodies here and keep no matrix, unlike Android's Canvas,
        /// which changes its current transform; Save and Restore track only the count.
        /// </summary>
        public void Scale(float sx, float sy, float px, float py)
        {
        }

        public int Save() => _saveCount++;

        public void Translate(float dx, float dy)
        {
        }

        public void Restore()
        {
            if (_saveCount <= 1)
            {
                throw new Java.Lang.IllegalStateException("Underflow in restore");
            }

            _saveCount--;
        }
    }

    public class Typeface : Java.Lang.Object
    {
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    /// <summary>
    /// Holds only a size here; no pixels are stored, unlike Android's Bitmap.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        // Reads the image size from a PNG, GIF or JPEG header; pixels are never decoded.
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            var size = ReadSize(data, offset, length);
            // Any sample size above 1 divides the header size exactly as given, whereas Android
            // rounds it down to a power of two: a 300-pixel width with a sample of 3 gives 100
            // here, but Android uses 2 and gives 150.
            var sample = Math.Max(1, opts?.InSampleSize ?? 1);
            if (opts != null)
            {
                opts.OutWidth = size == null ? -1 : size.Value.Width / sample;
                opts.OutHeight = size == null ? -1 : size.Value.Height / sample;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }

            return size == null ? null : new Bitmap(Math.Max(1, size.Value.Width / sample), Math.Max(1, size.Value.Height / sample));
        }

        /// <summary>
        /// Only PNG, GIF and JPEG headers are recognised here, so formats Android decodes, such as
        /// WebP or BMP, give null.
        /// </summary>
        private static (int Width, int Height)? ReadSize(byte[] data, int offset, int length)
        {
            int At(int i) => i < length ? data[offset + i] : 0;
            if (length >= 24 && At(0) == 0x89 && At(1) == 'P' && At(2) == 'N' && At(3) == 'G')
            {
                return (At(16) << 24 | At(17) << 16 | At(18) << 8 | At(19), At(20) << 24 | At(21) << 16 | At(22) << 8 | At(23));
            }

            if (length >= 10 && At(0) == 'G' && At(1) == 'I' && At(2) == 'F')
            {
                return (At(6) | At(7) << 8, At(8) | At(9) << 8);
            }

            if (length >= 4 && At(0) == 0xFF && At(1) == 0xD8)
            {
                var i = 2;
                while (i + 9 < length && At(i) == 0xFF)
                {
                    var marker = At(i + 1);
                    var segment = At(i + 2) << 8 | At(i + 3);
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        return (At(i + 7) << 8 | At(i + 8), At(i + 5) << 8 | At(i + 6));
                    }

                    i += 2 + segment;
                }
            }

            return null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        private int[] _state = new int[0];

        public Rect Bounds { get; set; } = new Rect(0, 0, 0, 0);

        public virtual int IntrinsicWidth => -1;

        public virtual bool IsStateful => false;

        // The resource the drawable was loaded from, for the host's screen description.
        internal string ResourceName { get; set; }

        public virtual Drawable Mutate() => this;

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>
        /// For a stateful drawable this returns true on any change of states, whereas Android's
        /// StateListDrawable reports a change only when it switches to a different drawable.
        /// </summary>
        public bool SetState(int[] stateSet)
        {
            var changed = !System.Linq.Enumerable.SequenceEqual(_state, stateSet ?? new int[0]);
            _state = stateSet ?? new int[0];
            return changed && IsStateful;
        }
    }

    public class GradientDrawable : Drawable
    {
        public enum Orientation
        {
            TopBottom,
            TrBl,
            RightLeft,
            BrTl,
            BottomTop,
            BlTr,
            LeftRight,
            TlBr
        }

        public GradientDrawable()
        {
        }

        public GradientDrawable(Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            Colors = colors;
        }

        internal Orientation GradientOrientation { get; }

        internal int[] Colors { get; private set; }

        internal int StrokeWidth { get; private set; }

        internal int StrokeColor { get; private set; }

        public void SetColor(int argb) => Colors = new[] { argb };

        public void SetStroke(int width, int color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }

    public class StateListDrawable : Drawable
    {
        private readonly List<(int[] States, Drawable Drawable)> _states = new List<(int[], Drawable)>();

        public override bool IsStateful => true;

        public void AddState(int[] stateSet, Drawable drawable) => _states.Add((stateSet, drawable));
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
    }
}
