namespace Norlebex.MobileApps.UserInterface.Controls
{
    using Norlebex.MobileApps.Model.Common;
#if __ANDROID__
    using Android.Content;
    using Android.Util;
#endif

    /// <summary>
    /// Represents a control that can be used to <see cref="ActionSide"/>.
    /// </summary>
    public sealed class SideSelectionControl : SegmentedRadioGroup<SideSelectionButton, ActionSide>
    {
#if __ANDROID__

        /// <summary>
        /// Initializes a new instance of the <see cref="SideSelectionControl"/> class
        /// with the specified <paramref name="context"/> and <paramref name="attrs"/>.
        /// </summary>
        /// <param name="context">The view <see cref="Context"/> in which the view is running.</param>
        /// <param name="attrs">An AttributeSet for the view.</param>
        public SideSelectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

#endif
    }
}
