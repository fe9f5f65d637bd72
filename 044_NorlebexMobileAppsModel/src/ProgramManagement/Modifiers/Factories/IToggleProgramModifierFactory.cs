/*
 * Modifier factory for toggle programs; its per-side creation takes the side's features in
 * addition to the configuration.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    public interface IToggleProgramModifierFactory : IProgramModifierFactory
    {
        /// <summary>
        /// Overload of the base per-side method with the feature list added.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration, Side side, IEnumerable<IHiFeature> hiFeatures);
    }
}
