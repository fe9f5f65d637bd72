/*
 * Declares a set of platform images for selection, enable and press states, each returned cast to
 * the caller's image type TImage.
 */
namespace Norlebex.MobileApps.UserInterface.Controls
{
    public interface IImageStateGroup
    {
        TImage GetSelectedImage<TImage>() where TImage : class;
        TImage GetSelectedDisabledImage<TImage>() where TImage : class;
        TImage GetUnselectedImage<TImage>() where TImage : class;
        TImage GetDisabledImage<TImage>() where TImage : class;
        TImage GetPressedImage<TImage>() where TImage : class;
        /// <summary>
        /// isPressed defaults to false, so callers passing only two flags get a non-pressed image.
        /// </summary>
        TImage GetImageForState<TImage>(bool isEnabled, bool isSelected, bool isPressed = false) where TImage : class;
    }
}
