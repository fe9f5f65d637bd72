/*
 * Streaming variant of the program view, whose icon is picked by the program's stream type.
 */
using Android.App;
using Android.Graphics.Drawables;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class StreamingProgramView : ProgramView<IStreamingProgramDescriptor>
    {
        public StreamingProgramView(Activity parentActivity, StreamingProgramViewModel viewModel, IProgramIconSelector programIconSelector)
            : base(parentActivity, viewModel, programIconSelector) {}

        protected override Drawable GetProgramIcon(bool isActive, bool isEnabled)
        {
            // GetImageForState receives isEnabled before isActive, the reverse of this method's
            // parameter order, and a fixed false as its third flag.
            return ProgramIconSelector.GetIcon(ProgramDescriptor.StreamType).GetImageForState<Drawable>(isEnabled, isActive, false);
        }
    }
}
