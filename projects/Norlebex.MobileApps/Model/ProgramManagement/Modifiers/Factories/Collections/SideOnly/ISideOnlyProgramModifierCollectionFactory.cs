using System.Collections.Generic;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.SideOnly;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly
{
    /// <summary>
    /// Provides a collection factory for side only program modifiers.
    /// </summary>
    public interface ISideOnlyProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Creates a collection of <see cref="IProgramModifierConfigurationItemResult"/> with a collection of <see cref="IProgramModifierConfigurationItem"/>, <see cref="ISingleSideOnlyProgramModifierFactory{TProgramModifier}"/> and <see cref="Side"/>.
        /// </summary>
        /// <param name="programModifierConfigurationItems">The collection of program modifier configurations.</param>
        /// <param name="side">The <see cref="Norlebex.MobileApps.Model.Common.Side"/> of the hearing instruments.</param>
        /// <returns>A collection of program modifier results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Norlebex.MobileApps.Model.Common.Side side);
    }
}
