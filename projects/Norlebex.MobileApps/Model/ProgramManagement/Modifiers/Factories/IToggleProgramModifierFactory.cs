using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    /// <summary>
    /// Interface for factory of ProgramModifiers.
    /// </summary>
    public interface IToggleProgramModifierFactory : IProgramModifierFactory
    {
        /// <summary>
        /// Constructs a collection of applicable Program Modifiers depending on its configuration and HiFeatures.
        /// </summary>
        /// <param name="programModifierConfiguration">Specifies the configuration of program modifiers.</param>
        /// <param name="side">The action side for the program modifiers.</param>
        /// <param name="hiFeatures">The HiFeatures.</param>
        /// <returns>A collection of program modifier results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration, Common.Side side, IEnumerable<IHiFeature> hiFeatures);
    }
}
