/*
 * Builds program modifier collection managers from modifier results: for one side, for a binaural
 * set, as a wrapper that can prevent disposal, or as a composite of several managers.
 */
using System.Collections.Generic;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    public interface IProgramModifierCollectionManagerFactory
    {
        IProgramModifierCollectionManager Create(Side side, IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults);
        /// <summary>
        /// Takes left, right and binaural result sets separately and puts them into one manager.
        /// </summary>
        IProgramModifierCollectionManager CreateBinaural(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> binauralProgramModifierResults);
        /// <summary>
        /// Wraps an existing manager, and the returned type adds switches to enable or disable its
        /// disposal.
        /// </summary>
        IPreventDisposableProgramModifierCollectionManager CreatePreventDisposable(IProgramModifierCollectionManager programModifierCollectionManager);
        /// <summary>
        /// Combines several managers into one behind the same interface.
        /// </summary>
        IProgramModifierCollectionManager CreateComposite(IEnumerable<IProgramModifierCollectionManager> programModifierCollectionManagers);
    }
}
