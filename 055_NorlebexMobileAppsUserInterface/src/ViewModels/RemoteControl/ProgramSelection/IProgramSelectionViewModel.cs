using System;
using Norlebex.MobileApps.Core.Presentation.Commands;
using Norlebex.MobileApps.Core.Presentation.Localization;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Services;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.UserInterface.ViewModels.RemoteControl.ProgramSelection
{
    /// <summary>
    /// Represents a program selection view model.
    /// </summary>
    public interface IProgramSelectionViewModel<TProgramDescriptor> : IViewModel
        where TProgramDescriptor : class, IProgramDescriptor
    {
        /// <summary>
        /// Gets the translation manager for this program selection control.
        /// </summary>
        ITranslationManager TranslationManager { get; }

        /// <summary>
        /// Gets the program related services like active program or available
        /// programs.
        /// </summary>
        IProgramSettings<TProgramDescriptor> ProgramSettings { get; }

        /// <summary>
        /// Gets the command to set the active program.
        /// </summary>
        ICommand<TProgramDescriptor> SetActiveProgramCommand { get; }

        /// <summary>
        /// Indicates whether the specified program is accessible or not.
        /// </summary>
        /// <param name="programDescriptor">The program to check.</param>
        /// <returns><c>true</c> if the program is accessible; <c>false</c> otherwise.</returns>
        bool IsProgramAccessible(TProgramDescriptor programDescriptor);

        /// <summary>
        /// Occurs when the result of <see cref="IsProgramAccessible"/> has changed.
        /// </summary>
        event EventHandler IsProgramAccessibleChanged;
    }
}
