using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Common;
using Norlebex.MobileApps.UserInterface.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Interface to the service managing hearing instrument programs.</summary>
    /// <typeparam name="TProgramDescriptor">Type of the program descriptor.</typeparam>
    /// <typeparam name="TProgramSettings">Type of the program settings.</typeparam>
    public interface IProgramSelectionService<in TProgramDescriptor, out TProgramSettings> : ISettingsService<TProgramSettings>
        where TProgramDescriptor : IProgramDescriptor
        where TProgramSettings : IProgramSettings<TProgramDescriptor>
    {
        /// <summary> The command to set the active program.</summary>
        ICommand<TProgramDescriptor> SetActiveProgramCommand { get; }
    }
}
