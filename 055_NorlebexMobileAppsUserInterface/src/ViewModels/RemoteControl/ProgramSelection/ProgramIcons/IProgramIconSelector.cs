using Norlebex.MobileApps.UserInterface.Controls;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons
{
    /// <summary>
    /// Maps program kinds to icons: one overload each for a program icon id, a stream type and a
    /// zoom position, plus a default. Every overload returns an image state group, so callers bind
    /// the same icon type whatever the source. GetDefaultIcon covers programs that none of the
    /// overloads describe.
    /// </summary>
    public interface IProgramIconSelector
    {
        /// <summary>
        /// Gets the image state group for a specified <see cref="ProgramIconId"/>.
        /// </summary>
        /// <param name="iconId">The icon id.</param>
        /// <returns>An <see cref="IImageStateGroup"/>.</returns>
        IImageStateGroup GetIcon(ProgramIconId iconId);

        /// <summary>
        /// Gets the image state group for a specified <see cref="StreamType"/>.
        /// </summary>
        /// <param name="streamType">The stream type.</param>
        /// <returns>An <see cref="IImageStateGroup"/>.</returns>
        IImageStateGroup GetIcon(StreamType streamType);

        /// <summary>
        /// Gets the image state group for a specified <see cref="ZoomPosition"/>.
        /// </summary>
        /// <param name="zoomPosition">The zoom position.</param>
        /// <returns>An <see cref="IImageStateGroup"/>.</returns>
        IImageStateGroup GetIcon(ZoomPosition zoomPosition);

        /// <summary>
        /// Gets the default program icon.
        /// </summary>
        /// <returns>An <see cref="IImageStateGroup"/>.</returns>
        IImageStateGroup GetDefaultIcon();
    }
}
