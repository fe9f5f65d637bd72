/*
 * Program selection fragment for toggle programs. It builds each entry with the factory's toggle
 * program view for the descriptor, using the fragment's host Activity as the parent.
 */
using Norlebex.MobileApps.Composition;
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;
using Norlebex.MobileApps.UserInterface.Controls.ProgramSelection.ProgramViews;
using Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection;

namespace Norlebex.MobileApps.UserInterface.Controls.ProgramSelection
{
    public sealed class ToggleProgramSelectionFragment : ProgramSelectionFragmentBase<IToggleProgramDescriptor>
    {
        public ToggleProgramSelectionFragment(IProgramSelectionViewModel<IToggleProgramDescriptor> viewModel)
            : base(viewModel, CompositionRoot.Container.Resolve<IProgramViewFactory>())
        {
        }

        protected override ProgramViewBase<IToggleProgramDescriptor> CreateProgramView(IToggleProgramDescriptor toggleProgramDescriptor)
        {
            return ProgramViewFactory.CreateToggleProgramView(Activity, toggleProgramDescriptor);
        }
    }
}
