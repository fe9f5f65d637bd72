/*
 * Collection factory whose modifiers depend only on the configuration items and the side, with no
 * feature or stream input.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections.SideOnly
{
    public interface ISideOnlyProgramModifierCollectionFactory : IProgramModifierCollectionFactory
    {
        /// <summary>
        /// Produces per-side results of the kind CreateBinauralProgramModifiers takes as input.
        /// </summary>
        IEnumerable<IProgramModifierConfigurationItemResult> CreateProgramModifiers(
            IEnumerable<IProgramModifierConfigurationItem> programModifierConfigurationItems, Side side);
    }
}
