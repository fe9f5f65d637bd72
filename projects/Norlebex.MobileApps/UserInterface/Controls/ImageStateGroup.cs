/*
 * Holds five images for a control's visual states and picks one from the enabled, selected and
 * pressed flags. Each image sits in an IImageContainer, and every getter asks its container for
 * the image as the caller's TImage type.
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

        /// <summary>
        /// The parameter order differs from the field order, with the disabled image first, so
        /// positional callers must follow this signature; none of the five may be null.
        /// </summary>
        public ImageStateGroup(
            IImageContainer disabledImage,
            IImageContainer selectedImage,
            IImageContainer selectedDisabledImage,
            IImageContainer unselectedImage,
            IImageContainer pressedImage)
        {
            _disabledImage = Guard.ArgumentNotNull(disabledImage, "disabledImage");
            _selectedImage = Guard.ArgumentNotNull(selectedImage, "selectedImage");
            _selectedDisabledImage = Guard.ArgumentNotNull(selectedDisabledImage, "selectedDisabledImage");
            _unselectedImage = Guard.ArgumentNotNull(unselectedImage, "unselectedImage");
            _pressedImage = Guard.ArgumentNotNull(pressedImage, "pressedImage");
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

        /// <summary>
        /// Pressed wins over every other flag, even when disabled; otherwise enabled picks selected
        /// or unselected, and disabled picks selected-disabled or plain disabled. Example:
        /// isEnabled false, isSelected true, isPressed false gives the selected disabled image,
        /// while the same call with isPressed true gives the pressed image.
        /// </summary>
        public TImage GetImageForState<TImage>(bool isEnabled, bool isSelected, bool isPressed = false) where TImage : class
        {
            if (isPressed)
            {
                return GetPressedImage<TImage>();
            }

            if (isEnabled)
            {
                return isSelected ? GetSelectedImage<TImage>() : GetUnselectedImage<TImage>();
            }

            return isSelected ? GetSelectedDisabledImage<TImage>() : GetDisabledImage<TImage>();
        }
    }
}
