/*
 * Toggle variant of the program view, whose icon is picked by the descriptor's IconId.
 */
using Android.App;
using Android.Graphics.Drawables;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class ToggleProgramView : ProgramView<IToggleProgramDescriptor>
    {
        public ToggleProgramView(Activity parentActivity, ToggleProgramViewModel viewModel, IProgramIconSelector programIconSelector)
            : base(parentActivity, viewModel, programIconSelector) {}

        protected override Drawable GetProgramIcon(bool isActive, bool isEnabled)
        {
            // The lookup matches the streaming view except for its key, IconId: isEnabled is
            // passed before isActive, and the third flag is fixed to false.
            return ProgramIconSelector.GetIcon(ProgramDescriptor.IconId).GetImageForState<Drawable>(isEnabled, isActive, false);
        }
    }
}
