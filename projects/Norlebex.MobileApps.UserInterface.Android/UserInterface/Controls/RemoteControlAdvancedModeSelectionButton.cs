namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Model.RemoteControl.Configuration;

    /// <summary>
    /// Represents a button to select a specific remote control advanced mode.
    /// </summary>
    public sealed class RemoteControlAdvancedModeSelectionButton : SegmentedButton<RemoteControlAdvancedMode>
    {
        /// <summary>
        /// The remote control mode of the button.
        /// </summary>
        private readonly RemoteControlAdvancedMode _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControlAdvancedModeSelectionButton"/> class
        /// with the specified <paramref name="context"/> and <paramref name="attrs"/>.
        /// </summary>
        /// <param name="context">The view <see cref="Context"/> in which the view is running.</param>
        /// <param name="attrs">An AttributeSet for the view.</param>
        public RemoteControlAdvancedModeSelectionButton(Context context, IAttributeSet attrs) : base(context, attrs, 0)
        {
            // The styleable array holds only the mode attribute, so index 0 reads it; -1 as the
            // default marks a missing attribute and makes GetModeFromAttribute throw.
            var attributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.RemoteControlAdvancedModeSelectionButton);
            _value = GetModeFromAttribute(attributes.GetInt(0, -1));
            // TypedArray instances are pooled by Android and must be recycled once read; the value
            // has already been copied into _value.
            attributes.Recycle();
        }

        /// <inheritdoc />
        public override RemoteControlAdvancedMode Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Gets the value of the given attribute.
        /// </summary>
        /// <param name="attributeValue">Attribute number according to attr.xml.</param>
        /// <returns>Remote control advanced mode belonging to the given attribute number.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The value of <paramref name="attributeValue"/> is <c>-1</c> or unsupported.
        /// </exception>
        private RemoteControlAdvancedMode GetModeFromAttribute(int attributeValue)
        {
            // The numbers must match the enum values declared for the attribute in attr.xml;
            // adding a mode means adding a case here and an entry there.
            switch (attributeValue)
            {
                case 1:
                    return RemoteControlAdvancedMode.Volume;
                case 2:
                    return RemoteControlAdvancedMode.Balance;
                // -1 is only the default passed to GetInt, so it means the attribute was absent
                // rather than a real choice.
                case -1:
                    throw new ArgumentOutOfRangeException("attributeValue", "The remoteControlAdvancedMode attribute was not been found");
                default:
                    throw new ArgumentOutOfRangeException("attributeValue", attributeValue, "The given attribute value is not supported");
            }
        }
    }
}
