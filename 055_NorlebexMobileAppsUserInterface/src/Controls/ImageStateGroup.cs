/*
 * Holds one image per visual state of a control and picks the right one from the enabled, selected
 * and pressed flags. Each getter asks its container for an image of the requested type, so the
 * same group can serve whatever image type a platform uses. GetImageForState applies a fixed
 * precedence over the flags and uses only the other getters, never the alternate image.
 */
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.UserInterface.Controls
{
    public sealed class ImageStateGroup : IImageStateGroup
    {
        private readonly IImageContainer _selectedImage;
        private readonly IImageContainer _selectedDisabledImage;
        private readonly IImageContainer _unselectedImage;
        private readonly IImageContainer _disabledImage;
        private readonly IImageContainer _pressedImage;
        private readonly IImageContainer _alternateImage;

        public ImageStateGroup(
            IImageContainer disabledImage,
            IImageContainer selectedImage,
            IImageContainer selectedDisabledImage,
            IImageContainer unselectedImage,
            IImageContainer pressedImage,
            IImageContainer alternateImage = null
            )
        {
            // All five state images are required; a null container throws here rather than failing
            // later in a getter.
            _disabledImage = Guard.ArgumentNotNull(disabledImage, "disabledImage");
            _selectedImage = Guard.ArgumentNotNull(selectedImage, "selectedImage");
            _selectedDisabledImage = Guard.ArgumentNotNull(selectedDisabledImage, "selectedDisabledImage");
            _unselectedImage = Guard.ArgumentNotNull(unselectedImage, "unselectedImage");
            _pressedImage = Guard.ArgumentNotNull(pressedImage, "pressedImage");

            // The alternate image is optional and falls back to the unselected image.
            _alternateImage = alternateImage ?? unselectedImage;
        }

        public TImage GetSelectedImage<TImage>() where TImage : class
        {
            return _selectedImage.GetImage<TImage>();
        }

        public TImage GetSelectedDisabledImage<TImage>() where TImage : class
        {
            return _selectedDisabledImage.GetImage<TImage>();
        }

        public TImage GetUnselectedImage<TImage>() where TImage : class
        {
            return _unselectedImage.GetImage<TImage>();
        }

        public TImage GetDisabledImage<TImage>() where TImage : class
        {
            return _disabledImage.GetImage<TImage>();
        }

        public TImage GetPressedImage<TImage>() where TImage : class
        {
            return _pressedImage.GetImage<TImage>();
        }

        public TImage GetAlternateImage<TImage>() where TImage : class
        {
            return _alternateImage.GetImage<TImage>();
        }

        /// <summary>
        /// Returns the apropriate image for the state of it's enabled and selected status.
        /// </summary>
        /// <param name="isEnabled">If the control is enabled or not.</param>
        /// <param name="isSelected">If the control is selected or not.</param>
        /// <param name="isPressed">If the control is currently pressed or not.</param>
        /// <returns>The image for the current state.</returns>
        public TImage GetImageForState<TImage>(bool isEnabled, bool isSelected, bool isPressed = false) where TImage : class
        {
            // Pressed takes precedence over everything, so a pressed control shows the pressed
            // image even when disabled.
            if (isPressed)
            {
                return GetPressedImage<TImage>();
            }
            if (isEnabled && isSelected)
            {
                return GetSelectedImage<TImage>();
            }
            // Reached only when disabled: isEnabled false and isSelected true give the
            // selected-disabled image.
            if (isSelected)
            {
                return GetSelectedDisabledImage<TImage>();
            }
            // For example, (true, false, false) lands here.
            if (isEnabled)
            {
                return GetUnselectedImage<TImage>();
            }
            // Reached only when the control is disabled, unselected and not pressed, for example
            // (false, false, false).
            return GetDisabledImage<TImage>();
        }

    }
}
