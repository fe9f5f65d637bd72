using System;
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    public interface IProgramModifierConfigurationItem
    {
        /// <summary>
        /// Type captures the interface type (e.g. IVolumeModifier)
        /// </summary>
        /// <remarks>
        /// Type captures the interface type (e.g. IVolumeModifier) and is not the implementation type 
        /// e.g. VolumeModifier.
        /// </remarks>
        Type ProgramModifierType { get; }

        /// <summary>
        /// Determines how the <see cref="IProgramModifier"/> is reset when necessary.
        /// </summary>
        ProgramModifierResetMode ResetMode { get; }

        /// <summary>
        /// Determines whether and how the <see cref="IProgramModifier"/> state is overridden.
        /// </summary>
        ProgramModifierOverrideBehaviour OverrideBehaviour { get; }
        /// <summary>
        /// Items that belong with this one, such as modifiers whose state depends on this modifier.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItem> DependentProgramModifierConfigurationItems { get; }
    }
}
