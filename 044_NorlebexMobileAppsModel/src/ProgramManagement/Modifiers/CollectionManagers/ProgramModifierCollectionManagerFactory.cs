/*
 * Builds program modifier collection managers from configuration results, either for one side, for
 * both ears, or as wrappers around existing managers. Results are placed in a three-slot
 * collection keyed by left, right and binaural. Each slot is then split by the reset mode
 * configured on each item into an always-full-reset set and an allow-keep set. Both sets, together
 * with the shared program modifier factory, go to a new ProgramModifierCollectionManager. The
 * composite and prevent-disposable methods reach the given managers through the internal manager
 * interface.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Audiological.Shared.Common;
    using Core;
    using Configuration;
    using Factories;
    using Factories.Collections;

    public sealed class ProgramModifierCollectionManagerFactory : IProgramModifierCollectionManagerFactory
    {
        /// <summary>
        /// Passed unchanged to each manager built by the private Create, so all managers from this
        /// factory share this one factory instance.
        /// </summary>
        private readonly IProgramModifierFactory _programModifierFactory;

        public ProgramModifierCollectionManagerFactory(IProgramModifierFactory programModifierFactory)
        {
            _programModifierFactory = Guard.ArgumentNotNull(programModifierFactory, "programModifierFactory");
        }

        public IProgramModifierCollectionManager Create(Side side, IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults)
        {
            Guard.ArgumentIsDefined(side, "side");
            Guard.ArgumentNotNull(programModifierResults, "programModifierResults");

            // Starts from three empty sequences so the slots that side does not map to hold
            // nothing rather than null. For example, with side Left and four results, Right and
            // Binaural stay empty in both the always-reset and allow-keep collections.
            var emptyResults = CreateEmptyCollection<IProgramModifierConfigurationItemResult>();

            // Only the slot that side.ToActionSide() selects receives the caller's results.
            emptyResults[side.ToActionSide()] = programModifierResults;

            // ToActionSide is applied again so the manager's side matches the slot the results
            // were stored in.
            return Create(side.ToActionSide(), 
                CreateAlwaysFullResetProgramModifierCollection(emptyResults), 
                CreateAllowKeepProgramModifierCollection(emptyResults));
        }

        public IProgramModifierCollectionManager CreateBinaural(
            IEnumerable<IProgramModifierConfigurationItemResult> leftProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> rightProgramModifierResults,
            IEnumerable<IProgramModifierConfigurationItemResult> binauralProgramModifierResults)
        {
            Guard.ArgumentNotNull(leftProgramModifierResults, "leftProgramModifierResults");
            Guard.ArgumentNotNull(rightProgramModifierResults, "rightProgramModifierResults");
            Guard.ArgumentNotNull(binauralProgramModifierResults, "binauralProgramModifierResults");

            // Arguments are given in the same left, right, binaural order that
            // CreateProgramModifierCollection uses.
            var results = new ActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>>(
                leftProgramModifierResults,
                rightProgramModifierResults,
                binauralProgramModifierResults);

            // The manager is created for ActionSide.Binaural here, even though it also holds the
            // per-ear modifiers.
            return Create(
                ActionSide.Binaural, 
                CreateAlwaysFullResetProgramModifierCollection(results),
                CreateAllowKeepProgramModifierCollection(results));
        }

        public IPreventDisposableProgramModifierCollectionManager CreatePreventDisposable(IProgramModifierCollectionManager programModifierCollectionManager)
        {
            Guard.ArgumentNotNull(programModifierCollectionManager, "programModifierCollectionManager");

            // The wrapper receives the same manager object, cast with as to the internal
            // interface.
            return new PreventDisposableProgramModifierCollectionManager(programModifierCollectionManager as IProgramModifierCollectionManagerInternal);
        }

        public IProgramModifierCollectionManager CreateComposite(IEnumerable<IProgramModifierCollectionManager> programModifierCollectionManagers)
        {
            Guard.ArgumentNotNull(programModifierCollectionManagers, "programModifierCollectionManagers");

            // OfType keeps only elements that implement the internal interface and drops null
            // entries. ToArray fixes the list at this call, so the composite does not see later
            // changes to the source sequence. An empty input gives a composite over an empty
            // array.
            return new CompositeProgramModifierCollectionManager(
                programModifierCollectionManagers.OfType<IProgramModifierCollectionManagerInternal>().ToArray());
        }

        /// <summary>
        /// Gives each of the three slots Enumerable.Empty rather than null, so the reset-mode
        /// filters can enumerate any slot.
        /// </summary>
        private IActionSideCollection<IEnumerable<TData>> CreateEmptyCollection<TData>()
        {
            return 
                new ActionSideCollection<IEnumerable<TData>>(
                    Enumerable.Empty<TData>(), 
                    Enumerable.Empty<TData>(),
                    Enumerable.Empty<TData>());
        }

        /// <summary>
        /// Reads the left, right and binaural slots in turn and keeps only AlwaysFullReset items,
        /// so slot positions are preserved in the result.
        /// </summary>
        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateAlwaysFullResetProgramModifierCollection(
            IActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>> programModifiersResults)
        {
            return CreateProgramModifierCollection(
                GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Left]), 
                GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Right]), 
                GetAlwaysFullResetProgramModifiers(programModifiersResults[ActionSide.Binaural]));
        }

        /// <summary>
        /// Same slot-by-slot walk as above, keeping only AllowKeep items.
        /// </summary>
        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateAllowKeepProgramModifierCollection(
            IActionSideCollection<IEnumerable<IProgramModifierConfigurationItemResult>> programModifiersResults)
        {
            return CreateProgramModifierCollection(
                GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Left]), 
                GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Right]), 
                GetAllowKeepProgramModifiers(programModifiersResults[ActionSide.Binaural]));
        }

        private IActionSideCollection<IEnumerable<IProgramModifier>> CreateProgramModifierCollection(
            IEnumerable<IProgramModifier> leftProgramModifiers, 
            IEnumerable<IProgramModifier> rightProgramModifiers, 
            IEnumerable<IProgramModifier> binauralProgramModifiers)
        {
            return new ActionSideCollection<IEnumerable<IProgramModifier>>(
                leftProgramModifiers, 
                rightProgramModifiers,
                binauralProgramModifiers);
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
        /// An item lands in at most one of the two collections, since its ResetMode can match only
        /// one value. For example, results A (AllowKeep), B (AlwaysFullReset) and C (AllowKeep)
        /// give [B] for always-reset and [A, C] for allow-keep.
        /// </summary>
        private IEnumerable<IProgramModifier> GetProgramModifiersWithResetMode(
            IEnumerable<IProgramModifierConfigurationItemResult> programModifierResults, ProgramModifierResetMode resetMode)
        {
            // ToArray runs the filter now, so the manager holds a fixed snapshot and the source is
            // enumerated once per reset mode.
            return programModifierResults.
                Where(r => r.ProgramModifierConfigurationItem.ResetMode == resetMode).
                Select(r => r.ProgramModifier).
                ToArray();
        }

        /// <summary>
        /// Single construction point for both public creation paths; the always-reset collection is
        /// passed before the allow-keep collection.
        /// </summary>
        private IProgramModifierCollectionManager Create(
            ActionSide actionSide,
            IActionSideCollection<IEnumerable<IProgramModifier>> alwaysResetProgramModifiers, 
            IActionSideCollection<IEnumerable<IProgramModifier>> allowKeepProgramModifiers)
        {
            return new ProgramModifierCollectionManager(
                actionSide, _programModifierFactory, alwaysResetProgramModifiers, allowKeepProgramModifiers);
        }
    }
}
