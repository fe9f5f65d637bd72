/*
 * Program row for streaming programs: the icon is chosen by the descriptor's stream type, and the
 * startup label is always hidden.
 */
using Android.App;
using Android.Graphics.Drawables;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.UserInterface.Extensions;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class StreamingProgramView : ProgramView<IStreamingProgramDescriptor>
    {
        #region Constructors

        public StreamingProgramView(Activity parentActivity, StreamingProgramViewModel viewModel,
            IProgramIconSelector programIconSelector) : base(parentActivity, viewModel, programIconSelector)
        {
        }

        #endregion

        #region Methods

        protected override Drawable GetProgramIcon(bool isActive, bool isEnabled)
        {
            // The icon set picked by stream type is narrowed to one image by state; the arguments
            // go in as enabled, then active, which is the reverse of this method's parameter
            // order.
            return ProgramIconSelector.GetIcon(ProgramDescriptor.StreamType).GetImageForState<Drawable>(isEnabled, isActive);
        }

        #endregion

        protected override bool IsStartupProgramTextViewVisible
        {
            get { return false; }
        }
    }
}
