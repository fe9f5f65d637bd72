/*
 * Modifier factory for streaming programs, whose per-side creation also takes the side's features
 * and the stream descriptor.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories
{
    public interface IStreamingProgramModifierFactory : IProgramModifierFactory
    {
        /// <summary>
        /// Adds feature and stream inputs to the base per-side method, matching the inputs of the
        /// feature and stream descriptor collection factories.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IProgramModifierConfiguration programModifierConfiguration,
                                                                                    Side side, 
                                                                                    IEnumerable<IHiFeature> hiFeatures,
                                                                                    IStreamDescriptor streamDescriptor);
    }
}
