using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.HiFeature;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature
{
    /// <summary>
    /// Provides a collection factory for program modifiers with HiFeatures.
    /// </summary>
    public interface IHiFeatureProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Creates a collection of <see cref="IProgramModifierConfigurationItemResult"/> with a collection of <see cref="IProgramModifierConfigurationItem"/>, <see cref="ISingleHiFeatureProgramModifierFactory{TProgramModifier}"/> and <see cref="IHiFeature"/>.
        /// </summary>
        /// <param name="programModifierConfigurationItems">The collection of program modifier configurations.</param>
        /// <param name="side">The <see cref="Side"/> of the hearing instruments.</param>
        /// <param name="hiFeatures">The collection of applicable HiFeatures.</param>
        /// <returns>A collection of program modifier results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Common.Side side, IEnumerable<IHiFeature> hiFeatures);
    }
}
