/*
 * Declares a view model, started and stopped like any IViewModel, for choosing one program among
 * descriptors of type TProgramDescriptor, exposing translation, program settings, a command that
 * sets the active program, and a per-program accessibility check.
 */
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;
using System;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection
{
    public interface IProgramSelectionViewModel<TProgramDescriptor> : IViewModel where TProgramDescriptor: class, IProgramDescriptor
    {
        ITranslationManager TranslationManager { get; }
        IProgramSettings<TProgramDescriptor> ProgramSettings { get; }
        ICommand<TProgramDescriptor> SetActiveProgramCommand { get; }
        bool IsProgramAccessible(TProgramDescriptor programDescriptor);

        event EventHandler IsProgramAccessibleChanged;
    }
}
