/*
 * Collection factory that builds one side's program modifiers from configuration items and the
 * descriptor of a stream.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.StreamDescriptor
{
    public interface IStreamDescriptorProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Results pair each modifier with its configuration item, the same result type
        /// CreateBinauralProgramModifiers accepts for left and right.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
            Side side, IStreamDescriptor streamDescriptor);
    }
}
