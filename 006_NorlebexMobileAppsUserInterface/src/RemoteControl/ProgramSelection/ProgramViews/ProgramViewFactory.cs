/*
 * Creates the view for one program entry, either toggle or streaming. Each method checks its
 * arguments, asks the view model factory for a view model for the descriptor, and wraps it in the
 * matching concrete view together with the icon selector. Both collaborators are fixed at
 * construction, and every view this factory creates receives the same icon selector instance.
 */
using Android.App;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramIcons;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection.ProgramViews;

namespace Norlebex.MobileApps.UserInterface.RemoteControl.ProgramSelection.ProgramViews
{
    public sealed class ProgramViewFactory : IProgramViewFactory
    {
        private readonly IProgramViewModelFactory _programViewModelFactory;
        private readonly IProgramIconSelector _programIconSelector;

        public ProgramViewFactory(IProgramViewModelFactory programViewModelFactory, IProgramIconSelector programIconSelector)
        {
            _programViewModelFactory = Guard.ArgumentNotNull(programViewModelFactory, "programViewModelFactory");
            _programIconSelector = Guard.ArgumentNotNull(programIconSelector, "programIconSelector");
        }

        public ProgramViewBase<IToggleProgramDescriptor> CreateToggleProgramView(Activity parentActivity, IToggleProgramDescriptor programDescriptor)
        {
            // Both checks run before the view model factory is called, so a null argument never
            // reaches it.
            Guard.ArgumentNotNull(parentActivity, "parentActivity");
            Guard.ArgumentNotNull(programDescriptor, "programDescriptor");

            var viewModel = _programViewModelFactory.CreateToggleProgramViewModel(programDescriptor);
            return new ToggleProgramView(parentActivity, viewModel, _programIconSelector);
        }

        public ProgramViewBase<IStreamingProgramDescriptor> CreateStreamingProgramView(Activity parentActivity, IStreamingProgramDescriptor programDescriptor)
        {
            Guard.ArgumentNotNull(parentActivity, "parentActivity");
            Guard.ArgumentNotNull(programDescriptor, "programDescriptor");

            var viewModel = _programViewModelFactory.CreateStreamingProgramViewModel(programDescriptor);
            return new StreamingProgramView(parentActivity, viewModel, _programIconSelector);
        }
    }
}
