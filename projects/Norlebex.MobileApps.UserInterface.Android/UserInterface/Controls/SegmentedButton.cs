/*
 * Radio button subclass that forwards the context, attribute set and default style to RadioButton
 * and leaves subclasses to supply the typed Value the button stands for.
 */
#region Using Directives


using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

#endregion

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public abstract class SegmentedButton<TValue> : RadioButton
    {
        #region Constructors and Destructor

        protected SegmentedButton(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        #endregion

        #region Properties

        public abstract TValue Value { get; }

        #endregion
    }
}
