/*
 * Pairs a created program modifier with the configuration item that describes its type, reset mode
 * and override behaviour.
 */
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    public interface IProgramModifierConfigurationItemResult
    {
        IProgramModifierConfigurationItem ProgramModifierConfigurationItem { get; }
        IProgramModifier ProgramModifier { get; }
    }
}
