namespace Norlebex.MobileApps.UserInterface.Controls
{
    using System;
    using Android.Content;
    using Android.Util;
    using Norlebex.MobileApps.Model.Common;

    /// <summary>
    /// Represents a button to select a <see cref="ActionSide" />.
    /// </summary>
    public sealed class SideSelectionButton : SegmentedButton<ActionSide>
    {
        /// <summary>
        /// The side value of the button.
        /// </summary>
        private readonly ActionSide _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SideSelectionButton"/> class
        /// with the specified <paramref name="context"/> and <paramref name="attrs"/>.
        /// </summary>
        /// <param name="context">The view <see cref="Context"/> in which the view is running.</param>
        /// <param name="attrs">An AttributeSet for the view.</param>
        public SideSelectionButton(Context context, IAttributeSet attrs) : base(context, attrs, 0)
        {
            // Without attributes _value keeps the enum default; with attributes a missing or
            // unknown side attribute throws.
            if (attrs != null)
            { 
                var attributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.SideSelectionButton);
                // Index 0 is the side attribute in the styleable; -1 as the default signals the
                // attribute is missing.
                _value = GetActionSideFromAttribute(attributes.GetInt(0, -1));
                // The pooled TypedArray is released once the side has been read.
                attributes.Recycle();
            }
        }

        /// <inheritdoc />
        public override ActionSide Value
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
        /// <returns>Action side belonging to the given attribute number.</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///  The value of <paramref name="attributeValue"/> is <c>-1</c> or unsupported.
        /// </exception>
        private ActionSide GetActionSideFromAttribute(int attributeValue)
        {
            // Cases 1 to 3 must match the enum values of the side attribute in attr.xml.
            switch (attributeValue)
            {
                case 1:
                    return ActionSide.Left;
                case 2:
                    return ActionSide.Right;
                case 3:
                    return ActionSide.Both;
                case -1:
                    throw new ArgumentOutOfRangeException("attributeValue", "The side attribute was not been found");
                default:
                    throw new ArgumentOutOfRangeException("attributeValue", attributeValue, "The given attribute value is not supported");
            }
        }
    }
}
