using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    /// <summary>
    /// Wrapps a <see cref="IProgramModifierConfigurationItem"/> and <see cref="IProgramModifier"/> to a container instance.
    /// </summary>
    public interface IProgramModifierConfigurationItemResult
    {
        /// <summary>
        /// Gets the configuration.
        /// </summary>
        IProgramModifierConfigurationItem ProgramModifierConfigurationItem { get; }

        /// <summary>
        /// Gets the program modifier.
        /// </summary>
        IProgramModifier ProgramModifier { get; }
    }
}
