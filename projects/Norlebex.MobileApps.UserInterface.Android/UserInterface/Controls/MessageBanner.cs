/*
 * Shows a full-width banner with an icon and a message, inflated from a layout into this frame
 * using the application context. Message, background colour, foreground colour, icon and text size
 * are held in fields. Each setter stores a changed value and calls ReloadView, which pushes all
 * five values onto the child views at once. Setting a property to its current value does nothing.
 */
#region Using Directives


using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Norlebex.MobileApps.UserInterface.Library;

#endregion

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class MessageBanner : FrameLayout
    {
        #region Fields

        private TextView _messageTextView;
        private string _message;
        private LinearLayout _mainLayout;
        private Color _backgroundColor;
        private Color _foregroundColor;
        private ImageView _iconImageView;
        private Drawable _icon;

        /// <summary>
        /// Interpreted as scaled pixels by ReloadView, so the default renders at 22sp and follows
        /// the user's font scale.
        /// </summary>
        private float _textSize = 22;

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Constructs a new MessageBanner object.
        /// </summary>
        public MessageBanner()
            : base(Application.Context)
        {
            // Inflation must come first, since ReloadView and every setter use the child view
            // fields it assigns.
            this.InflateView();
        }
        #endregion
        #region Properties

        /// <summary>
        /// The message banner message text.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    ReloadView();
                }
            }
        }

        /// <summary>
        /// The message banner background color.
        /// </summary>
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                if (_backgroundColor != value)
                {
                    _backgroundColor = value;
                    ReloadView();
                }
            }
        }

        /// <summary>
        /// The message banner message text and icon color.
        /// </summary>
        public Color ForegroundColor
        {
            get { return _foregroundColor; }
            set
            {
                if (_foregroundColor != value)
                {
                    _foregroundColor = value;
                    ReloadView();
                }
            }
        }

        /// <summary>
        /// The message banner icon.
        /// </summary>
        public Drawable Icon
        {
            get { return _icon; }
            set
            {
                // Drawables are compared by reference, so assigning a different drawable object
                // with the same image still reloads.
                if (_icon != value)
                {
                    _icon = value;
                    ReloadView();
                }
            }
        }

        /// <summary>
        /// The message banner message size.
        /// </summary>
        public float TextSize
        {
            get { return _textSize; }
            set
            {
                if (_textSize != value)
                {
                    _textSize = value;
                    ReloadView();
                }
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Inflates the MessageBanner view and initializes all sub-views.
        /// </summary>
        private void InflateView()
        {
            LayoutInflater inflater = (LayoutInflater)Application.Context.GetSystemService(Context.LayoutInflaterService);

            // The layout is attached to this banner, so the returned view is the banner itself and
            // the lookups search its new children.
            View view = inflater.Inflate(Resource.Layout.MessageBanner, this, true);

            _mainLayout = view.FindViewById<LinearLayout>(Resource.Id.MessageBanner_MainLayout);
            _messageTextView = view.FindViewById<TextView>(Resource.Id.MessageBanner_MessageTextView);
            _iconImageView = view.FindViewById<ImageView>(Resource.Id.MessageBanner_IconImageView);

            // The minimum width comes from the display's real size, which includes system bars,
            // and is set only here, when the banner is built.
            _mainLayout.SetMinimumWidth(GetDisplaySize().X);

            this.ReloadView();
        }

        /// <summary>
        /// Reloads the MessageBanner view using the text, color, and size provided.
        /// </summary>
        private void ReloadView()
        {
            _messageTextView.Text = _message;
            _messageTextView.SetTextColor(_foregroundColor);
            _messageTextView.SetTextSize(ComplexUnitType.Sp, _textSize);

            _mainLayout.SetBackgroundColor(_backgroundColor);

            // The foreground colour tints the icon as well as the text, and a null icon clears the
            // image view.
            _iconImageView.SetColorFilter(_foregroundColor);
            _iconImageView.SetImageDrawable(_icon);
        }

        /// <summary>
        /// Returns the display size.
        /// </summary>
        /// <returns>Point representing the width and height of the display</returns>
        private Point GetDisplaySize()
        {
            // The window service object is converted with JavaCast because GetSystemService
            // returns a plain Java object.
            IWindowManager windowManager = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            Point displaySize = new Point();

            // GetRealSize fills displaySize in place, with the width in X and the height in Y, in
            // pixels.
            windowManager.DefaultDisplay.GetRealSize(displaySize);

            return displaySize;
        }
        #endregion
    }
}
