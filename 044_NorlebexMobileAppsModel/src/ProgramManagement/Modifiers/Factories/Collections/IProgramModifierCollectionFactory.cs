/*
 * Base for modifier collection factories: merges left and right results into binaural ones and
 * exposes null modifiers by type.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Model.Common.Modifiers;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections
{
    public interface IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Combines the per-side results of the left and right sides into binaural results.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults);

        /// <summary>
        /// HasNullProgramModifier lets callers check for a null modifier of a type before asking
        /// GetNullProgramModifier for it.
        /// </summary>
        bool HasNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
        TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
    }
}
