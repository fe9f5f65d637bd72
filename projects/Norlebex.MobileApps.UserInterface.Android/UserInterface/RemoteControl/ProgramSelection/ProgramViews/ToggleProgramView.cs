/*
 * Program row for toggle programs: the icon is chosen by the descriptor's icon ID, and the startup
 * label shows only for the startup program. The class is not sealed, so the zoom-control row can
 * extend it.
 */
using Android.App;
using Android.Graphics.Drawables;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public class ToggleProgramView : ProgramView<IToggleProgramDescriptor>
    {
        #region Constructors

        public ToggleProgramView(Activity parentActivity, ToggleProgramViewModel viewModel,
            IProgramIconSelector programIconSelector) : base(parentActivity, viewModel, programIconSelector)
        {
        }

        #endregion

        #region Methods

        protected override Drawable GetProgramIcon(bool isActive, bool isEnabled)
        {
            // Uses the same lookup pattern as the streaming row but is keyed by IconId; enabled is
            // again passed before active.
            return ProgramIconSelector.GetIcon(ProgramDescriptor.IconId).GetImageForState<Drawable>(isEnabled, isActive);
        }

        #endregion

        protected override bool IsStartupProgramTextViewVisible
        {
            get { return ProgramDescriptor.IsStartupProgram; }
        }
    }
}
