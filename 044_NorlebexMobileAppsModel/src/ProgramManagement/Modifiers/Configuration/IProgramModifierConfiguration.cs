/*
 * Supplies the configuration items that name which program modifiers apply.
 */
using System.Collections.Generic;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration
{
    public interface IProgramModifierConfiguration
    {
        IEnumerable<IProgramModifierConfigurationItem> ApplicableProgramModifiers { get; }
    }
}
