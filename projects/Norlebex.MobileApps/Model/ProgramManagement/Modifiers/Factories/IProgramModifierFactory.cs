using System.Collections.Generic;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    /// <summary>
    /// Interface for factory of ProgramModifiers.
    /// </summary>
    public interface IProgramModifierFactory
    {
        /// <summary>
        /// Constructs a collection of IProgramModifier out of a IProgramModifierConfiguration.
        /// </summary>
        /// <param name="programModifierConfiguration">Used configuration.</param>
        /// <param name="side">The action side for the program modifiers.</param>
        /// <returns>A new collection of modifiers results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration, Side side);

        /// <summary>
        /// Creates new binaural program modifiers derived from left and right program modifiers.
        /// </summary>
        /// <param name="leftProgramModifiers">The program modifiers for the left side.</param>
        /// <param name="rightProgramModifiers">The program modifiers for the right side.</param>
        /// <returns>New binaural <see cref="IProgramModifierConfigurationItemResult"/>.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifiers, 
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifiers);

        /// <summary>
        /// Gets the null program modifier for the specified type.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the needed null program modifier.</typeparam>
        /// <returns>The null object for the specified program modifier type.</returns>
        TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
    }
}
