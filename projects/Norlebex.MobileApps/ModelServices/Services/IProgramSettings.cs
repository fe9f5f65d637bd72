using Norlebex.MobileApps.Core.Collections;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.ModelServices.Common;

namespace Norlebex.MobileApps.ModelServices.Services
{
    /// <summary> Settings of hearing instrument programs.</summary>
    /// <typeparam name="TProgramDescriptor">Type of the program descriptor.</typeparam>
    public interface IProgramSettings<out TProgramDescriptor> : IValidatableSettings
        where TProgramDescriptor : IProgramDescriptor
    {
        /// <summary> List of available hearing instrument programs.</summary>
        IReadOnlyObservableCollection<TProgramDescriptor> AvailablePrograms { get; }

        /// <summary> The active hearing instrument program.</summary>
        TProgramDescriptor ActiveProgram { get; }

        /// <summary> Whether an active hearing instrument program is set or not.</summary>
        bool HasActiveProgram { get; }
    }
}
