namespace Norlebex.MobileApps.UserInterface.Controls
{
    /// <summary>
    /// Represents a group of images for different control states.
    /// </summary>
    public interface IImageStateGroup
    {
        /// <summary>
        /// Gets the selected image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetSelectedImage<TImage>() where TImage : class;

        /// <summary>
        /// Gets the selected disabled image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetSelectedDisabledImage<TImage>() where TImage : class;

        /// <summary>
        /// Gets the unselected image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetUnselectedImage<TImage>() where TImage : class;
        
        /// <summary>
        /// Gets the disabled image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetDisabledImage<TImage>() where TImage : class;

        /// <summary>
        /// Gets the pressed image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetPressedImage<TImage>() where TImage : class;

        /// <summary>
        /// Gets the alternate image.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        TImage GetAlternateImage<TImage>() where TImage : class;

        /// <summary>
        /// Gets the image for state.
        /// </summary>
        /// <typeparam name="TImage">The type of the image.</typeparam>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        /// <param name="isSelected">if set to <c>true</c> [is selected].</param>
        /// <param name="isPressed">if set to <c>true</c> [is pressed].</param>
        TImage GetImageForState<TImage>(bool isEnabled, bool isSelected, bool isPressed = false) where TImage : class;
    }
}
