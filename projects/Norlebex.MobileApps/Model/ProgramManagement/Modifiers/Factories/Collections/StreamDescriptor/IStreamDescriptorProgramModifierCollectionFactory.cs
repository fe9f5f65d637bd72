using System.Collections.Generic;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Single.StreamDescriptor;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor
{
    /// <summary>
    /// Provides a collecton factory for program modifiers with StreamDescriptors.
    /// </summary>
    public interface IStreamDescriptorProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Creates a collection of <see cref="IProgramModifierConfigurationItemResult"/> with a collection of <see cref="IProgramModifierConfigurationItem"/>, <see cref="ISingleStreamDescriptorProgramModifierFactory{TProgramModifier}"/>, <see cref="Side"/> and <see cref="IStreamDescriptor"/>.
        /// </summary>
        /// <param name="programModifierConfigurationItems">The collection of program modifier configurations.</param>
        /// <param name="side">The <see cref="Norlebex.MobileApps.Model.Common.Side"/> of the hearing instruments.</param>
        /// <param name="streamDescriptor">The applicable <see cref="IStreamDescriptor"/>.</param>
        /// <returns>A collection of program modifier results.</returns>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
            Norlebex.MobileApps.Model.Common.Side side,
            IStreamDescriptor streamDescriptor);
    }
}
