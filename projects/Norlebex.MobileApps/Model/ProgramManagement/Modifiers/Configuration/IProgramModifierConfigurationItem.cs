using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    /// <summary>
    /// Describes the behavior of a configurated program modifier.
    /// </summary>
    public interface IProgramModifierConfigurationItem
    {
        /// <summary>
        /// The type of the configurated program modifier.
        /// </summary>
        Type ProgramModifierType { get; }

        /// <summary>
        /// The reset mode for program modifier.
        /// </summary>
        /// <seealso cref="ProgramModifierResetMode"/>
        ProgramModifierResetMode ResetMode { get; }

        /// <summary>
        /// The override behaviour for program modifier
        /// </summary>
        /// <seealso cref="ProgramModifierOverrideBehaviour"/>
        ProgramModifierOverrideBehaviour OverrideBehaviour { get; }

        /// <summary>
        /// The dependent configuration items on program modifier.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItem> DependentProgramModifierConfigurationItems { get; }
    }
}
