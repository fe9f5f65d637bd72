/*
 * Builds program modifier collection managers from configuration results. Each result is sorted by
 * its configured reset mode into an always-full-reset collection and an allow-keep collection,
 * each split into left, right and binaural slots. Both collections go, with the shared modifier
 * factory, into a new ProgramModifierCollectionManager. Separate entry points wrap an existing
 * manager so it cannot be disposed, or join several managers into one composite.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    using System.Collections.Generic;
    using Norlebex.MobileApps.Core;
    using System.Linq;
    using Norlebex.MobileApps.Model.Common;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories.Collections;

    public sealed class ProgramModifierCollectionManagerFactory : IProgramModifierCollectionManagerFactory
    {
        /// <summary>
        /// Not used while sorting; it is handed unchanged to every ProgramModifierCollectionManager
        /// this factory creates.
        /// </summary>
        private readonly IProgramModifierFactory _programModifierFactory;

        public ProgramModifierCollectionManagerFactory(IProgramModifierFactory programModifierFactory)
        {
            _programModifierFactory = Guard.ArgumentNotNull(programModifierFactory, "programModifierFactory");
        }

        /// <summary>
        /// Only the slot for the converted side receives the results, and the other two slots stay
        /// empty. For example, a left side gives a left slot of programModifierResults and empty
        /// right and binaural slots. The manager is created for that same converted side.
        /// </summary>
        public IProgramModifierCollectionManager Create(Side side, IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults)
        {
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(programModifierResults, "programModifierResults");

            var dataCollection = CreateEmptyCollection<IProgramModifierConfigurationItemResult>();
            // The empty collection is created first so that the right and binaural slots hold
            // empty sequences rather than nulls when the filters below read all three slots.
            dataCollection[side.ToActionSide()] = programModifierResults;

            return Create(side.ToActionSide(), CreateAlwaysFullResetProgramModifierCollection(dataCollection), CreateAllowKeepProgramModifierCollection(dataCollection));
        }

        /// <summary>
        /// All three slots are filled from the arguments, and the manager is created for the
        /// binaural action side.
        /// </summary>
        public IProgramModifierCollectionManager CreateBinaural(IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults, IEnumerable<IProgramModifierConfigurationItemResult> binauralProgramModifierResults)
        {
            Guard.ArgumentNotNull(leftProgramModifierResults, "leftProgramModifierResults");
            Guard.ArgumentNotNull(rightProgramModifierResults, "rightProgramModifierResults");
            Guard.ArgumentNotNull(binauralProgramModifierResults, "binauralProgramModifierResults");

            var dataCollection = new ActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>>(leftProgramModifierResults, rightProgramModifierResults, binauralProgramModifierResults);

            return Create(ActionSide.Binaural, CreateAlwaysFullResetProgramModifierCollection(dataCollection), CreateAllowKeepProgramModifierCollection(dataCollection));
        }

        public IPreventDisposableProgramModifierCollectionManager CreatePreventDisposable(IProgramModifierCollectionManager programModifierCollectionManager)
        {
            Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");

            // The manager is cast to the internal interface before it is wrapped. The wrapper
            // receives that cast result, not the public reference.
            return new PreventDisposableProgramModifierCollectionManager(programModifierCollectionManager as IProgramModifierCollectionManagerInternal);
        }

        public IProgramModifierCollectionManager CreateComposite(IEnumerable<IProgramModifierCollectionManager> programModifierCollectionManagers)
        {
            Guard.ArgumentNotNull(programModifierCollectionManagers, "programModifierCollectionManagers");

            // OfType keeps only managers that implement the internal interface, so null entries
            // and other implementations are left out of the composite without an error. ToArray
            // fixes the membership at this point.
            return new CompositeProgramModifierCollectionManager(programModifierCollectionManagers.OfType<IProgramModifierCollectionManagerInternal>().ToArray());
        }

        private IActionSideCollection<IEnumerable<TData>> CreateEmptyCollection<TData>()
        {
            return new ActionSideCollection<IEnumerable<TData>>(Enumerable.Empty<TData>(), Enumerable.Empty<TData>(), Enumerable.Empty<TData>());
        }

        /// <summary>
        /// Applies the always-full-reset filter to each of the three slots separately, so left,
        /// right and binaural stay apart in the result.
        /// </summary>
        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateAlwaysFullResetProgramModifierCollection(IActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>> programModifiersResults)
        {
            return CreateProgramModifierCollection(GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Left]), GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Right]), GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Binaural]));
        }

        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateAllowKeepProgramModifierCollection(IActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>> programModifiersResults)
        {
            return CreateProgramModifierCollection(GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Left]), GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Right]), GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Binaural]));
        }

        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateProgramModifierCollection(IEnumerable<IProgramModifier> leftProgramModifiers, IEnumerable<IProgramModifier> rightProgramModifiers, IEnumerable<IProgramModifier> binauralProgramModifiers)
        {
            return new ActionSideCollection<IEnumerable<IProgramModifier>>(leftProgramModifiers, rightProgramModifiers, binauralProgramModifiers);
        }

        private IEnumerable<IProgramModifier> GetAllowKeepProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults)
        {
            return GetProgramModifiersWithResetMode(programModifierResults, ProgramModifierResetMode.AllowKeep);
        }

        private IEnumerable<IProgramModifier> GetAlwaysFullResetProgramModifiers(IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults)
        {
            return GetProgramModifiersWithResetMode(programModifierResults, ProgramModifierResetMode.AlwaysFullReset);
        }

        /// <summary>
        /// A result goes into a collection only when its reset mode matches exactly. A result whose
        /// mode is neither AllowKeep nor AlwaysFullReset ends up in neither collection. Example:
        /// left results A (AllowKeep) and B (AlwaysFullReset) give an allow-keep left slot of
        /// [A.ProgramModifier] and an always-reset left slot of [B.ProgramModifier]. ToArray runs
        /// the filter once, here, so later changes to the source sequence are not seen.
        /// </summary>
        private IEnumerable<IProgramModifier> GetProgramModifiersWithResetMode(IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults, ProgramModifierResetMode resetMode)
        {
            return programModifierResults.Where(r => r.ProgramModifierConfigurationItem.ResetMode == resetMode).Select(r => r.ProgramModifier).ToArray();
        }

        private IProgramModifierCollectionManager Create(ActionSide actionSide, IActionSideCollection<IEnumerable<IProgramModifier>> alwaysResetProgramModifiers, IActionSideCollection<IEnumerable<IProgramModifier>> allowKeepProgramModifiers)
        {
            return new ProgramModifierCollectionManager(actionSide, _programModifierFactory, alwaysResetProgramModifiers, allowKeepProgramModifiers);
        }
    }
}
