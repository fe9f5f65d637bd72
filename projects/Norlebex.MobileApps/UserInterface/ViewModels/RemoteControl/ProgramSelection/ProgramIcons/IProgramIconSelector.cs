/*
 * Declares lookups that map a program icon id, stream type or zoom position to a group of
 * state-dependent images, plus a default group.
 */
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.UserInterface.Controls;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons
{
    public interface IProgramIconSelector
    {
        IImageStateGroup GetIcon(ProgramIconId iconId);
        IImageStateGroup GetIcon(StreamType streamType);
        IImageStateGroup GetIcon(ZoomPosition zoomPosition);
        IImageStateGroup GetDefaultIcon();
    }
}
