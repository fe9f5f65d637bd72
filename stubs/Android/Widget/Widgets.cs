// Stand-in for Android.Widget (Mono.Android): text views, buttons, checkable buttons, radio groups, layouts,
// list views with adapters. Widgets keep their state and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public class TextView : View
    {
        private string _text = "";

        public TextView(Context context) : this(context, null)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            if (attrs is XmlAttributeSet xml)
            {
                _text = ResourceTable.ResolveText(xml.GetAndroid("text")) ?? "";
                var color = ResourceTable.ParseColor(xml.GetAndroid("textColor"));
                if (color != null)
                {
                    TextColor = color.Value;
                }
            }
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public string Text
        {
            get => _text;
            set => _text = value ?? "";
        }

        internal Color TextColor { get; private set; }

        internal float TextSizePixels { get; private set; }

        internal TypefaceStyle TypefaceStyle { get; private set; }

        /// <summary>
        /// The buffer type is ignored and only the string is kept; Android stores the text as a
        /// spannable or editable buffer when asked.
        /// </summary>
        public void SetText(string text, BufferType type) => Text = text;

        public void SetTextColor(Color color) => TextColor = color;

        /// <summary>
        /// Only the list's default color is kept, so the color no longer follows the drawable state
        /// as it does in Android.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => TextColor = new Color(colors.DefaultColor);

        public void SetTextSize(ComplexUnitType unit, float size) => TextSizePixels = TypedValue.ApplyDimension(unit, size, Resources.DisplayMetrics);

        /// <summary>
        /// The typeface is dropped and only the style kept; Android applies the typeface with that
        /// style.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => TypefaceStyle = style;

        /// <summary>
        /// Only raises EditorAction; when no listener handles the action, Android also falls back
        /// to default handling such as moving focus for Next or hiding the keyboard for Done, which
        /// this stub skips.
        /// </summary>
        public void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode));

        // What is left of typed text once the field's key listener has filtered it.
        internal virtual string Typed(string text) => text;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId)
            {
                Handled = handled;
                ActionId = actionId;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        // android:digits: the key listener lets only these characters through.
        private readonly string _digits;

        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _digits = (attrs as XmlAttributeSet)?.GetAndroid("digits");
        }

        internal override string Typed(string text) => _digits == null ? text : new string(text.Where(c => _digits.IndexOf(c) >= 0).ToArray());
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        private bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            _checked = attrs is XmlAttributeSet xml && xml.GetAndroid("checked") == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        // The radio group's own tracker, kept apart from the public listeners as in Android.
        internal Action<CompoundButton, bool> WidgetListener { get; set; }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                {
                    return;
                }

                _checked = value;
                RefreshDrawableState();
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                WidgetListener?.Invoke(this, value);
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        // A radio button is not unchecked by a click.
        public override void Toggle()
        {
            if (!Checked)
            {
                base.Toggle();
            }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributeSet xml)
            {
                TextOn = ResourceTable.ResolveText(xml.GetAndroid("textOn"));
                TextOff = ResourceTable.ResolveText(xml.GetAndroid("textOff"));
            }
        }

        public string TextOn { get; set; }

        public string TextOff { get; set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var source = (attrs as XmlAttributeSet)?.GetAndroid("src");
            if (source != null)
            {
                Drawable = ResourceTable.LoadDrawableReference(source);
            }
        }

        public Drawable Drawable { get; private set; }

        internal Color? ColorFilter { get; private set; }

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetColorFilter(Color color) => ColorFilter = color;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : this(context, null)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as XmlAttributeSet)?.GetAndroid("orientation") == "vertical")
            {
                Orientation = Orientation.Vertical;
            }
        }

        public Orientation Orientation { get; set; }

        /// <summary>
        /// Children added without layout params get wrap_content both ways here, whatever the
        /// orientation; Android's vertical LinearLayout defaults their width to match_parent.
        /// </summary>
        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) => new LayoutParams(width, height);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public float Weight { get; set; }
        }
    }

    // Checking follows Android's RadioGroup: one checked button at a time, listeners told of every change of the checked id.
    public class RadioGroup : LinearLayout
    {
        private int _checkedId = NoId;
        private bool _protectFromCheckedChange;
        private IOnCheckedChangeListener _listener;
        private static int _nextGeneratedId = 0x00FF0000;

        public RadioGroup(Context context) : this(context, null)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if ((attrs as XmlAttributeSet)?.GetAndroid("orientation") != "horizontal")
            {
                Orientation = Orientation.Vertical;
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public int CheckedRadioButtonId => _checkedId;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => _listener = listener;

        public void Check(int id)
        {
            if (id != NoId && id == _checkedId)
            {
                return;
            }

            if (_checkedId != NoId)
            {
                SetCheckedStateForView(_checkedId, false);
            }

            if (id != NoId)
            {
                SetCheckedStateForView(id, true);
            }

            SetCheckedId(id);
        }

        public void ClearCheck() => Check(NoId);

        internal override void OnChildAdded(View child)
        {
            if (!(child is RadioButton button))
            {
                return;
            }

            if (button.Id == NoId)
            {
                // Android takes a missing id from View.generateViewId; this stub counts up from
                // its own static start value, shared by all radio groups.
                button.Id = _nextGeneratedId++;
            }

            button.WidgetListener = OnChildCheckedChanged;
            if (button.Checked)
            {
                _protectFromCheckedChange = true;
                if (_checkedId != NoId)
                {
                    SetCheckedStateForView(_checkedId, false);
                }

                _protectFromCheckedChange = false;
                SetCheckedId(button.Id);
            }
        }

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) => new LayoutParams(width, height);

        private void OnChildCheckedChanged(CompoundButton button, bool isChecked)
        {
            if (_protectFromCheckedChange)
            {
                return;
            }

            _protectFromCheckedChange = true;
            if (_checkedId != NoId)
            {
                SetCheckedStateForView(_checkedId, false);
            }

            _protectFromCheckedChange = false;
            SetCheckedId(button.Id);
        }

        private void SetCheckedStateForView(int viewId, bool isChecked)
        {
            if (FindViewById(viewId) is RadioButton button)
            {
                button.Checked = isChecked;
            }
        }

        private void SetCheckedId(int id)
        {
            _checkedId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
            _listener?.OnCheckedChanged(this, id);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }

    public interface IListAdapter : IJavaObject
    {
        int Count { get; }

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event EventHandler DataSetChanged;

        public abstract int Count { get; }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly List<T> _items;
        private readonly int _resource;

        public ArrayAdapter(Context context, int resource) : this(context, resource, new List<T>())
        {
        }

        public ArrayAdapter(Context context, int resource, IList<T> objects)
        {
            Context = context;
            _resource = resource;
            _items = objects.ToList();
        }

        public Context Context { get; }

        public override int Count => _items.Count;

        public T GetItem(int position) => _items[position];

        public override long GetItemId(int position) => position;

        public void Add(T item)
        {
            _items.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            _items.Clear();
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Android requires the inflated row itself to be a TextView when no field id is given
            // and throws IllegalStateException otherwise; this stub uses the first TextView among
            // the descendants and leaves the row untouched when there is none.
            var view = convertView ?? LayoutInflater.FromContext(Context).Inflate(_resource, parent, false);
            var text = view as TextView ?? Descendants(view).OfType<TextView>().FirstOrDefault();
            if (text != null)
            {
                text.Text = _items[position]?.ToString();
            }

            return view;
        }

        private static IEnumerable<View> Descendants(View view) =>
            view is ViewGroup group ? group.Children.SelectMany(c => new[] { c }.Concat(Descendants(c))) : Enumerable.Empty<View>();
    }

    /// <summary>
    /// AddView and RemoveView work on adapter views here, where Android's AdapterView throws
    /// UnsupportedOperationException for them.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var click = ItemClick;
            if (click == null)
            {
                return false;
            }

            click(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    // Every adapter row is built as a child; rows are rebuilt whenever the adapter's data or the checked row changes,
    // as Android's next layout pass rebinds them.
    public class ListView : AdapterView
    {
        private IListAdapter _adapter;
        private int _checkedPosition = InvalidPosition;

        public ListView(Context context) : this(context, null)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            switch ((attrs as XmlAttributeSet)?.GetAndroid("choiceMode"))
            {
                case "singleChoice":
                    ChoiceMode = ChoiceMode.Single;
                    break;
                case "multipleChoice":
                    ChoiceMode = ChoiceMode.Multiple;
                    break;
            }
        }

        public ChoiceMode ChoiceMode { get; set; }

        public IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                {
                    old.DataSetChanged -= OnDataSetChanged;
                }

                _adapter = value;
                _checkedPosition = InvalidPosition;
                if (_adapter is BaseAdapter adapter)
                {
                    adapter.DataSetChanged += OnDataSetChanged;
                }

                BuildRows();
            }
        }

        public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single ? _checkedPosition : InvalidPosition;

        /// <summary>
        /// Every mode other than None keeps one checked position here; Android's multiple-choice
        /// mode keeps a checked state per row.
        /// </summary>
        public void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.None)
            {
                return;
            }

            if (value)
            {
                _checkedPosition = position;
            }
            else if (_checkedPosition == position)
            {
                _checkedPosition = InvalidPosition;
            }

            BuildRows();
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            // Only single-choice mode checks the clicked row here; Android's multiple-choice mode
            // also toggles the clicked row.
            if (ChoiceMode == ChoiceMode.Single)
            {
                SetItemChecked(position, true);
            }

            return base.PerformItemClick(view, position, id);
        }

        private void OnDataSetChanged(object sender, EventArgs e) => BuildRows();

        private void BuildRows()
        {
            RemoveAllViews();
            if (_adapter == null)
            {
                return;
            }

            for (var position = 0; position < _adapter.Count; position++)
            {
                // Rows are always built with a null convertView, so adapters never get a row back
                // to reuse as they do in Android.
                AddView(_adapter.GetView(position, null, this));
            }
        }
    }
}
