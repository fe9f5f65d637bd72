// Stand-in for Android.Views.View and ViewGroup (Mono.Android): views keep their state (id, enabled, visibility,
// selection, focus, children), raise Click, and are attached to / detached from a window with their callbacks.
// There is no measuring or drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private bool _enabled = true;
        private bool _selected;
        private View _focused;
        private IBinder _windowToken;
        private int _measuredWidth;
        private int _measuredHeight;

        public View(Context context) : this(context, null)
        {
        }

        public View(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr)
        {
            Context = context;
            if (attrs is XmlAttributeSet xml)
            {
                Id = ResourceTable.ResolveId(xml.GetAndroid("id"));
                switch (xml.GetAndroid("visibility"))
                {
                    case "invisible":
                        Visibility = ViewStates.Invisible;
                        break;
                    case "gone":
                        Visibility = ViewStates.Gone;
                        break;
                }

                _enabled = xml.GetAndroid("enabled") != "false";
                var background = xml.GetAndroid("background");
                if (background != null)
                {
                    Background = ResourceTable.LoadDrawableReference(background);
                }

                var padding = xml.GetAndroid("padding");
                PaddingLeft = Dimension(xml.GetAndroid("paddingLeft") ?? xml.GetAndroid("paddingStart") ?? padding);
                PaddingTop = Dimension(xml.GetAndroid("paddingTop") ?? padding);
                PaddingRight = Dimension(xml.GetAndroid("paddingRight") ?? xml.GetAndroid("paddingEnd") ?? padding);
                PaddingBottom = Dimension(xml.GetAndroid("paddingBottom") ?? padding);
                var tag = xml.GetAndroid("tag");
                if (tag != null)
                {
                    Tag = Java.Lang.Object.Wrap(ResourceTable.ResolveText(tag));
                }
            }
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public Context Context { get; }

        public Resources Resources => Context?.Resources ?? Resources.Instance;

        public int Id { get; set; } = NoId;

        public virtual bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    RefreshDrawableState();
                }
            }
        }

        public ViewStates Visibility { get; set; }

        public bool Selected
        {
            get => _selected;
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    RefreshDrawableState();
                }
            }
        }

        public Java.Lang.Object Tag { get; set; }

        public IViewParent Parent { get; internal set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public Drawable Background { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        /// <summary>
        /// Width and Height return the measured size here, which stays 0 unless a subclass calls
        /// SetMeasuredDimension; Android's Width and Height come from the last layout pass instead.
        /// </summary>
        public int Width => _measuredWidth;

        public int Height => _measuredHeight;

        public bool IsAttachedToWindow { get; private set; }

        public bool IsShown
        {
            get
            {
                for (View view = this; view != null; view = view.Parent as View)
                {
                    if (view.Visibility != ViewStates.Visible)
                    {
                        return false;
                    }
                }

                return IsAttachedToWindow;
            }
        }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                {
                    view = parent;
                }

                return view;
            }
        }

        public bool IsFocused => RootView._focused == this;

        public bool HasFocus
        {
            get
            {
                for (var view = RootView._focused; view != null; view = view.Parent as View)
                {
                    if (view == this)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public IBinder WindowToken => IsAttachedToWindow ? RootView._windowToken ?? (RootView._windowToken = new Binder()) : null;

        public virtual bool PerformClick()
        {
            var click = Click;
            if (click == null)
            {
                return false;
            }

            click(this, EventArgs.Empty);
            return true;
        }

        public bool RequestFocus()
        {
            // Only visibility is checked in this stub; Android also refuses focus to a view that
            // is not focusable or not enabled.
            if (Visibility != ViewStates.Visible)
            {
                return false;
            }

            RootView._focused = this;
            return true;
        }

        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public void SetBackgroundColor(Color color)
        {
            // Android puts a ColorDrawable here, or recolors one already set; this stub always
            // makes a new GradientDrawable.
            var drawable = new GradientDrawable();
            drawable.SetColor(color);
            Background = drawable;
        }

        [Obsolete]
        public void SetBackgroundDrawable(Drawable background) => Background = background;

        /// <summary>
        /// Does nothing in this stub; Android stores the minimum size and applies it when the view
        /// is measured.
        /// </summary>
        public void SetMinimumWidth(int minWidth)
        {
        }

        public void SetMinimumHeight(int minHeight)
        {
        }

        /// <summary>
        /// RequestLayout, Invalidate and PostInvalidate do nothing here; in Android they schedule a
        /// new layout pass or a redraw.
        /// </summary>
        public void RequestLayout()
        {
        }

        public void Invalidate()
        {
        }

        public void PostInvalidate()
        {
        }

        public void RefreshDrawableState() => DrawableStateChanged();

        public int[] GetDrawableState()
        {
            // Only enabled, selected and checked are reported; Android's drawable state also
            // carries focused, pressed, window-focused and other states.
            var states = new List<int>();
            if (Enabled)
            {
                states.Add(Android.Resource.Attribute.StateEnabled);
            }

            if (Selected)
            {
                states.Add(Android.Resource.Attribute.StateSelected);
            }

            if (this is Android.Widget.CompoundButton button && button.Checked)
            {
                states.Add(Android.Resource.Attribute.StateChecked);
            }

            return states.ToArray();
        }

        protected virtual void DrawableStateChanged()
        {
            if (Background != null && Background.IsStateful)
            {
                Background.SetState(GetDrawableState());
            }
        }

        /// <summary>
        /// Reports 0 by 0 in this stub; Android's default measures to the suggested minimum size or
        /// to what the parent's measure spec allows.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(0, 0);

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            _measuredWidth = measuredWidth;
            _measuredHeight = measuredHeight;
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void PerformFinishInflate() => OnFinishInflate();

        // Parents before children, as Android does.
        internal void DispatchAttachedToWindow()
        {
            if (IsAttachedToWindow)
            {
                return;
            }

            IsAttachedToWindow = true;
            OnAttachedToWindow();
            if (this is ViewGroup group)
            {
                foreach (var child in group.Children.ToList())
                {
                    child.DispatchAttachedToWindow();
                }
            }
        }

        // Children before parents; OnDetachedFromWindow before the ViewDetachedFromWindow listeners.
        internal void DispatchDetachedFromWindow()
        {
            if (!IsAttachedToWindow)
            {
                return;
            }

            IsAttachedToWindow = false;
            if (this is ViewGroup group)
            {
                foreach (var child in group.Children.ToList())
                {
                    child.DispatchDetachedFromWindow();
                }
            }

            OnDetachedFromWindow();
            ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
            _focused = null;
        }

        private static int Dimension(string raw) => raw == null ? 0 : (int)Math.Round(ResourceTable.ParseDimension(raw));

        public class ViewDetachedFromWindowEventArgs : EventArgs
        {
            public ViewDetachedFromWindowEventArgs(View v)
            {
                V = v;
            }

            public View V { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
                OldLeft = oldLeft;
                OldTop = oldTop;
                OldRight = oldRight;
                OldBottom = oldBottom;
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }

            public int OldLeft { get; }

            public int OldTop { get; }

            public int OldRight { get; }

            public int OldBottom { get; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        internal IReadOnlyList<View> Children => _children;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, int index)
        {
            if (child == null)
            {
                throw new Java.Lang.IllegalArgumentException("Cannot add a null child view to a ViewGroup");
            }

            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            if (child.LayoutParameters == null)
            {
                child.LayoutParameters = GenerateLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            }

            // An index past the end is clamped to an append here; Android throws
            // IndexOutOfBoundsException for it.
            _children.Insert(index < 0 || index > _children.Count ? _children.Count : index, child);
            child.Parent = this;
            OnChildAdded(child);
            if (IsAttachedToWindow)
            {
                child.DispatchAttachedToWindow();
            }
        }

        public void RemoveView(View view)
        {
            if (view == null || !_children.Contains(view))
            {
                return;
            }

            view.DispatchDetachedFromWindow();
            _children.Remove(view);
            view.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children.ToList())
            {
                RemoveView(child);
            }
        }

        internal virtual void OnChildAdded(View child)
        {
        }

        /// <summary>
        /// The default here is a MarginLayoutParams; Android's plain ViewGroup gives a bare
        /// LayoutParams of the same size.
        /// </summary>
        internal virtual LayoutParams GenerateLayoutParams(int width, int height) => new MarginLayoutParams(width, height);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
            {
                return this;
            }

            foreach (var child in _children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }
}
