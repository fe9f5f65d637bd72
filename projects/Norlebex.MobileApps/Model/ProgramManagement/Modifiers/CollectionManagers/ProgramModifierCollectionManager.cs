using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Represents a manager for program modifiers.
    /// </summary>
    public sealed class ProgramModifierCollectionManager : IProgramModifierCollectionManagerInternal
    {
        /// <summary>
        /// Default side for the parameterless GetProgramModifier overload.
        /// </summary>
        private readonly ActionSide _actionSide;
        private readonly IActionSideCollection<IEnumerable<IProgramModifier>> _alwaysResetProgramModifierCollection;
        private readonly IActionSideCollection<IEnumerable<IProgramModifier>> _allowKeepProgramModifierCollection;
        private readonly IProgramModifierFactory _programModifierFactory;

        private bool _disposed;

        /// <summary>
        /// Instantiates a new instance of the <see cref="ProgramModifierCollectionManager"/> type.
        /// </summary>
        /// <param name="actionSide">The action side where the program modifiers are being handled.</param>
        /// <param name="programModifierFactory">The program modifier factory <see cref="IProgramModifierFactory"/>.</param>
        /// <param name="alwaysFullResetProgramModifierCollection">The program modifier collection where the state is being reset on each program change <see cref="IActionSideCollection{T}"/>.</param>
        /// <param name="allowKeepProgramModifierCollection">The program modifier collection where the state is being alyways keept, <see cref="IActionSideCollection{T}"/>.</param>
        public ProgramModifierCollectionManager(
            ActionSide actionSide,
            IProgramModifierFactory programModifierFactory,
            IActionSideCollection<IEnumerable<IProgramModifier>> alwaysFullResetProgramModifierCollection,
            IActionSideCollection<IEnumerable<IProgramModifier>> allowKeepProgramModifierCollection)
        {
            _actionSide = Guard.ArgumentIsDefined(actionSide, "actionSide");
            _alwaysResetProgramModifierCollection = Guard.ArgumentNotNull(alwaysFullResetProgramModifierCollection, "alwaysFullResetProgramModifierCollection");
            _allowKeepProgramModifierCollection = Guard.ArgumentNotNull(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");
            _programModifierFactory = Guard.ArgumentNotNull(programModifierFactory, "programModifierCollectionFactory");

            // Each side must have a collection before the per-modifier check below can enumerate
            // them.
            EnsureNonNullProgramModifierCollections(alwaysFullResetProgramModifierCollection, "alwaysFullResetProgramModifierCollection");
            EnsureNonNullProgramModifierCollections(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");

            // This has to run after the collection checks, because enumerating a null side
            // collection would throw before the intended message.
            EnsureNonNullProgramModifiers(alwaysFullResetProgramModifierCollection, "alwaysResetProgramModifierCollection");
            EnsureNonNullProgramModifiers(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");
        }

        /// <summary>
        /// Determines, if there is an implementation for the specified program modifier
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the queried program modifier.</typeparam>
        /// <param name="actionSide">The action side <see cref="ActionSide"/>, for which the program modifier is queried.</param>
        /// <returns><c>True</c> if there is an implementation for the specified program modifier, otherwise <c>False</c>.</returns>
        public bool HasProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier
        {
            // Relies on the factory returning the same null instance each time; the comparison is
            // by reference.
            return GetProgramModifier<TProgramModifier>(actionSide) != _programModifierFactory.GetNullProgramModifier<TProgramModifier>();
        }

        #region Implementation of IProgramModifierCollectionManager

        /// <summary>
        /// Gets the action side.
        /// </summary>
        public ActionSide ActionSide { get { return _actionSide; } }

        /// <summary>
        /// Gets the program modifier for the action side.
        /// </summary>
        /// <typeparam name="TProgramModifier">The expected type of the modifier to Resolve.</typeparam>
        /// <returns>The implementation of a specific modifier.</returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            return GetProgramModifier<TProgramModifier>(_actionSide);
        }

        /// <summary>
        /// Gets the program modifier for the <see cref="ActionSide"/>.
        /// </summary>
        /// <param name="actionSide">The action side.</param>
        /// <typeparam name="TProgramModifier">The expected type of the modifier to Resolve.</typeparam>
        /// <returns>The implementation of a specific modifier.</returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier
        {
            // The null modifier is fetched first so every miss, including after disposal, returns
            // the same object.
            var nullProgramModifier = _programModifierFactory.GetNullProgramModifier<TProgramModifier>();

            // After disposal the stored modifiers are disposed, so callers only ever get the null
            // object back.
            if (_disposed)
            {
                return nullProgramModifier;
            }

            // The always-reset collection is searched first; if both collections hold the type,
            // this one wins. Within a collection the first match wins.
            var programModifierOrNull = _alwaysResetProgramModifierCollection[actionSide].OfType<TProgramModifier>().FirstOrDefault();
            if (programModifierOrNull != null)
            {
                return programModifierOrNull;
            }

            // Checked only when the always-reset collection has no modifier of the requested type.
            programModifierOrNull = _allowKeepProgramModifierCollection[actionSide].OfType<TProgramModifier>().FirstOrDefault();
            if (programModifierOrNull != null)
            {
                return programModifierOrNull;
            }

            // No match on this side returns the null object, never null.
            return nullProgramModifier;
        }

        /// <summary>
        /// Resets the state of all modifiers.
        /// </summary>
        public void ResetState()
        {
            // A full reset covers both collections on every side, not only the manager's own side.
            foreach (var programModifier in AlwaysResetProgramModifiers.Concat(AllowKeepProgramModifiers))
            {
                programModifier.ResetState();
            }
        }

        /// <summary>
        /// Resets the state of the modifiers, which are in the Always Reset collection.
        /// </summary>
        public void KeepState()
        {
            // Keeping state means leaving the allow-keep collection alone and resetting only the
            // always-reset modifiers.
            foreach (var programModifier in AlwaysResetProgramModifiers)
            {
                programModifier.ResetState();
            }
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Disposes all containing items.
        /// </summary>
        public void Dispose()
        {
            // Every modifier of both collections on all sides is disposed; calling again disposes
            // them again, as no flag is checked here.
            foreach (var programModifier in AlwaysResetProgramModifiers.Concat(AllowKeepProgramModifiers))
            {
                programModifier.Dispose();
            }

            // Set after disposal so that later lookups return null objects.
            _disposed = true;
        }
        #endregion

        private void EnsureNonNullProgramModifierCollections(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection, string argumentName)
        {
            // Every side from ActionSideExtensions.ActionSides must map to a collection, even when
            // it is empty.
            if (ActionSideExtensions.ActionSides.Any(actionSide => programModifierCollection[actionSide] == null))
            {
                throw new ArgumentNullException(argumentName, "Expecting non-null program modifier collections across all action sides.");
            }
        }

        private void EnsureNonNullProgramModifiers(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection, string argumentName)
        {
            if (GetProgramModifiers(programModifierCollection).Any(p => p == null))
            {
                throw new ArgumentNullException(argumentName, "Expecting non-null program modifiers across all action sides.");
            }
        }

        private IEnumerable<IProgramModifier> GetProgramModifiers(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection)
        {
            // Flattens all sides into one sequence; it is lazy, so each use re-reads the side
            // collections.
            return ActionSideExtensions.ActionSides.SelectMany(actionSide => programModifierCollection[actionSide]);
        }

        private IEnumerable<IProgramModifier> AlwaysResetProgramModifiers
        {
            get { return GetProgramModifiers(_alwaysResetProgramModifierCollection); }
        }

        private IEnumerable<IProgramModifier> AllowKeepProgramModifiers
        {
            get { return GetProgramModifiers(_allowKeepProgramModifierCollection); }
        }

    }
}
