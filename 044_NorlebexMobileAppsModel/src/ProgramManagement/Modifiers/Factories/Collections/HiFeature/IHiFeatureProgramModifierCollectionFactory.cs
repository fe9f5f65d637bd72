/*
 * Collection factory that builds one side's program modifiers from configuration items together
 * with that side's IHiFeature objects.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.CommunicationProvider.Fitting.HiFeatures;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.HiFeature
{
    public interface IHiFeatureProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Results pair each created modifier with the configuration item it came from.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems,
                                                                    Side side, IEnumerable<IHiFeature> hiFeatures);
    }
}
