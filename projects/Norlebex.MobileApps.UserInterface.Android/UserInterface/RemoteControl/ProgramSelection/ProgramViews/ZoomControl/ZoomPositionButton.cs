/*
 * An image button whose zoom position is read once, in the constructor, from an integer custom XML
 * attribute and kept read-only afterwards. The raw value is mapped to one of six ZoomPosition
 * members by comparing it with their numeric values. A missing attribute or any other value
 * throws, so inflating a layout with such a value fails while the button is being built. When no
 * attribute set is given at all, the field keeps ZoomPosition's default value.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Util;
using Android.Widget;
using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews.ZoomControl
{
    /// <summary>
    /// A button that represents a zoom position to be used in a <see cref="ZoomControlView"/>.
    /// </summary>
    public sealed class ZoomPositionButton : ImageButton
    {
        ///<summary>
        /// Constructor.  
        ///</summary>
        #region Constructors

        public ZoomPositionButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // With null attrs nothing is read, and _zoomPosition stays at the default value of the
            // enum.
            if (attrs != null)
            {
                var styledAttributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.ZoomPositionButton);
                // Index 0 is the first attribute in the ZoomPosition button styleable array; -1 is
                // the value GetInt returns when that attribute is not set, which the mapping
                // rejects.
                _zoomPosition = GetZoomPositionFromAttribute(styledAttributes.GetInt(0, -1));
                // Returns the TypedArray to the platform after the one value has been read; it
                // must not be used after this call.
                styledAttributes.Recycle();
            }
        }
        #endregion

        ///<summary>
        /// Public properties.  
        ///</summary>
        #region Public Properties

        /// <summary>
        /// Gets the zoom position for this button.
        /// </summary>
        public ZoomPosition ZoomPosition
        {
            get { return _zoomPosition; }
        }
        #endregion

        ///<summary>
        /// Methods.  
        ///</summary>
        #region Methods

        private ZoomPosition GetZoomPositionFromAttribute(int attributeValue)
        {
            // Each case compares against the enum member cast to int, so the XML values must equal
            // the numeric values of the enum members.
            switch (attributeValue)
            {
                case (int)ZoomPosition.Position1:
                    return ZoomPosition.Position1;
                case (int)ZoomPosition.Position2:
                    return ZoomPosition.Position2;
                case (int)ZoomPosition.Position3:
                    return ZoomPosition.Position3;
                case (int)ZoomPosition.Position4:
                    return ZoomPosition.Position4;
                case (int)ZoomPosition.Position5:
                    return ZoomPosition.Position5;
                case (int)ZoomPosition.Position6:
                    return ZoomPosition.Position6;
                // Reached when the attribute was absent and GetInt returned its -1 fallback.
                case -1:
                    throw new InvalidOperationException("An invalid ZoomPosition was provided, the value does not match any value defined in the attribute.");
                default:
                    {
                        // Example: an attribute value of 7 produces "The ZoomPosition value of 7
                        // is not supported..." and an ArgumentOutOfRangeException; the invariant
                        // culture keeps the number's formatting the same on every device locale.
                        string message = string.Format(CultureInfo.InvariantCulture, "The ZoomPosition value of {0} is not supported.  Did you forget to update this switch statement?", attributeValue);
                        throw new ArgumentOutOfRangeException("attributeValue", message);
                    }
            }
        }

        #endregion

        ///<summary>
        /// Fields.  
        ///</summary>
        #region Fields

        private readonly ZoomPosition _zoomPosition;

        #endregion
    }
}
