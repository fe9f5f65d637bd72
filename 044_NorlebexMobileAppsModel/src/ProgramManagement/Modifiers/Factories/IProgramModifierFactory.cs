/*
 * Top-level modifier factory: turns a whole modifier configuration into per-side results, merges
 * left and right results into binaural ones, and hands out null modifiers by type.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    public interface IProgramModifierFactory
    {
        /// <summary>
        /// Per-side output; left and right results are what CreateBinauralProgramModifiers expects.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration, Side side);
        IEnumerable<IProgramModifierConfigurationItemResult> CreateBinauralProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifiers, IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifiers);
        TProgramModifier GetNullProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;
    }
}
