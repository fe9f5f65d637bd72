using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    /// <summary>
    /// Describes the configuration of a program to specify which program modifiers are applicable for the specific program.
    /// </summary>
    public interface IProgramModifierConfiguration
    {
        /// <summary>
        /// Gets the applicable modifiers for the program configuration.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers { get; }
    }
}
