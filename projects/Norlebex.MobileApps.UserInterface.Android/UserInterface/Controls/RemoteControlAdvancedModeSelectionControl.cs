namespace Norlebex.MobileApps.UserInterface.Controls
{
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Model.RemoteControl.Configuration;

    /// <summary>
    /// Represents a control that can be used to select a <see cref="RemoteControlAdvancedMode"/>.
    /// </summary>
    public sealed class RemoteControlAdvancedModeSelectionControl : SegmentedRadioGroup<RemoteControlAdvancedModeSelectionButton, RemoteControlAdvancedMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlAdvancedModeSelectionControl"/> class
        /// with the specified <paramref name="context"/> and <paramref name="attrs"/>.
        /// </summary>
        /// <param name="context">The <see cref="Context"/> in which the view is created.</param>
        /// <param name="attrs">An AttributeSet for the view.</param>
        public RemoteControlAdvancedModeSelectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
