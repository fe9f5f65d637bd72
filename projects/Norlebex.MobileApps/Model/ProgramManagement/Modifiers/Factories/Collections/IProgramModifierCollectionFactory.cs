using System.Collections.Generic;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    /// <summary>
    /// Describes a factory for program modifier collections.
    /// </summary>
    public interface IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Constructs a collection of <see cref="ProgramModifierResult"/> specified for the binaural mode of the hearing instrument out of two sided program modifier results.
        /// </summary>
        /// <param name="leftProgramModifierResults">The program modifier results for the left side.</param>
        /// <param name="rightProgramModifierResults">The program modifier results for the right side.</param>
        /// <returns>A collection of new program modifier results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults);

        /// <summary>
        /// Checks whether a null program modifier for the defined type <see cref="TProgramModifier"/> exists.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the program modifier which should be checked.</typeparam>
        /// <returns>True if a null program modifier for the defined type <see cref="TProgramModifier"/> exists; otherwise false.</returns>
        bool HasNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;

        /// <summary>
        /// Gets a null program modifier for the specified type <see cref="TProgramModifier"/>.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the requested <see cref="IProgramModifier"/>.</typeparam>
        /// <returns>The instance of the requested <see cref="IProgramModifier"/>.</returns>
        TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
    }
}
