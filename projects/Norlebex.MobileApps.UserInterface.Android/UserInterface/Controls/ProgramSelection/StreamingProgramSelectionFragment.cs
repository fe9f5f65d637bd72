/*
 * Program selection fragment for streaming programs. It fills the list of the base class with a
 * streaming view from the shared program view factory for each streaming descriptor.
 */
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;

namespace Norlebex.MobileApps.UserInterface.Controls.ProgramSelection
{
    public sealed class StreamingProgramSelectionFragment : ProgramSelectionFragmentBase<IStreamingProgramDescriptor>
    {
        public StreamingProgramSelectionFragment(IProgramSelectionViewModel<IStreamingProgramDescriptor> viewModel)
            : base(viewModel, CompositionRoot.Container.Resolve<IProgramViewFactory>())
        {
        }

        protected override ProgramViewBase<IStreamingProgramDescriptor> CreateProgramView(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            return ProgramViewFactory.CreateStreamingProgramView(Activity, streamingProgramDescriptor);
        }
    }
}
