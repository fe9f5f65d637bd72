/*
 * Base for a single program entry in the selection list: a FrameLayout tied to one program view
 * model and an icon selector, both checked for null on construction. Subclasses supply the layout
 * id, the icon for each combination of active and enabled, and the refresh done by UpdateIsActive.
 */
using Android.App;
using Android.Graphics.Drawables;
using Android.Widget;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews
{
    public abstract class ProgramViewBase<TProgramDescriptor> : FrameLayout where TProgramDescriptor : class, IProgramDescriptor
    {
        private readonly ProgramViewModelBase<TProgramDescriptor> _viewModel;
        private readonly IProgramIconSelector _programIconSelector;

        public TProgramDescriptor ProgramDescriptor
        {
            // Read through from the view model. The selection fragment uses this value to match
            // views to descriptors by reference.
            get { return _viewModel.ProgramDescriptor; }
        }

        protected IProgramIconSelector ProgramIconSelector
        {
            get { return _programIconSelector; }
        }

        protected string ProgramName
        {
            get { return _viewModel.GetTranslatedProgramName(); }
        }

        protected abstract int LayoutId { get; }

        protected ProgramViewBase(Activity parentActivity, ProgramViewModelBase<TProgramDescriptor> viewModel, IProgramIconSelector programIconSelector) : base(parentActivity)
        {
            _viewModel = viewModel.ArgumentNotNull("viewModel");
            _programIconSelector = programIconSelector.ArgumentNotNull("programIconSelector");
        }

        public abstract void UpdateIsActive();
        protected abstract Drawable GetProgramIcon(bool isActive, bool isEnabled);
    }
}
