namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Norlebex.MobileApps.Core;
    using Norlebex.MobileApps.Core.Audiological.Shared.Common;
    using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Factories;

    /// <summary>
    /// This class contains all program modifiers which are currently connected to the active program.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public sealed class ProgramModifierCollectionManager : IProgramModifierCollectionManagerInternal
    {
        /// <summary>
        /// Default side used by the parameterless GetProgramModifier.
        /// </summary>
        private readonly ActionSide _actionSide;
        private readonly IActionSideCollection<IEnumerable<IProgramModifier>> _alwaysResetProgramModifierCollection;
        private readonly IActionSideCollection<IEnumerable<IProgramModifier>> _allowKeepProgramModifierCollection;
        private readonly IProgramModifierFactory _programModifierFactory;

        private bool _disposed;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramModifierCollectionManager"/> class.
        /// </summary>
        /// <param name="actionSide">The action side.</param>
        /// <param name="programModifierFactory">The program modifier factory.</param>
        /// <param name="alwaysFullResetProgramModifierCollection">The always full reset program modifier collection.</param>
        /// <param name="allowKeepProgramModifierCollection">The allow keep program modifier collection.</param>
        /// <exception cref="System.ArgumentException">'t' is not defined for the enumeration.;actionSide</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
        /// <exception cref="System.ArgumentNullException">
        ///   Expecting non-null program modifiers across all action sides.;alwaysResetProgramModifierCollection
        /// </exception>
        public ProgramModifierCollectionManager(
            ActionSide actionSide,
            IProgramModifierFactory programModifierFactory,
            IActionSideCollection<IEnumerable<IProgramModifier>> alwaysFullResetProgramModifierCollection,
            IActionSideCollection<IEnumerable<IProgramModifier>> allowKeepProgramModifierCollection)
        {
            // Undefined enum values are rejected, as are null collections and null factory.
            this._actionSide = Guard.ArgumentIsDefined(actionSide, "actionSide");
            this._alwaysResetProgramModifierCollection = Guard.ArgumentNotNull(alwaysFullResetProgramModifierCollection, "alwaysFullResetProgramModifierCollection");
            this._allowKeepProgramModifierCollection = Guard.ArgumentNotNull(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");
            this._programModifierFactory = Guard.ArgumentNotNull(programModifierFactory, "programModifierCollectionFactory");

            // Collection checks run before the per-modifier checks, because GetProgramModifiers
            // would fail on a null side collection.
            this.EnsureNonNullProgramModifierCollections(alwaysFullResetProgramModifierCollection, "alwaysFullResetProgramModifierCollection");
            this.EnsureNonNullProgramModifierCollections(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");
            this.EnsureNonNullProgramModifiers(alwaysFullResetProgramModifierCollection, "alwaysResetProgramModifierCollection");
            this.EnsureNonNullProgramModifiers(allowKeepProgramModifierCollection, "allowKeepProgramModifierCollection");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether program modifier is avaliable or not.
        /// </summary>
        /// <param name="actionSide">The action side.</param>
        /// <typeparam name="TProgramModifier">Interface type of program modifiers. This serves as a differentiating key for the service.</typeparam>
        /// <returns>
        /// <c>True</c> if a specific type of <see cref="IProgramModifier" /> is currently supported,
        /// otherwise <c>false</c>.
        /// </returns>
        public bool HasProgramModifier<TProgramModifier>(ActionSide actionSide)
            where TProgramModifier : class, IProgramModifier
        {
            // A modifier is considered present when the lookup returns anything other than the
            // factory's null modifier for that type.
            TProgramModifier programModifier = this.GetProgramModifier<TProgramModifier>(actionSide);

            return programModifier != this._programModifierFactory.GetNullProgramModifier<TProgramModifier>();
        }

        /// <summary>
        /// Gets the action side which is associated with this program modifier collection manager.
        /// </summary>
        /// <value>
        /// The action side.
        /// </value>
        public ActionSide ActionSide
        {
            get { return this._actionSide; }
        }

        /// <summary>
        /// Gets the current service for a specified type or a <b>NullProgramModifier</b> otherwise.
        /// This serves as a differentiating key for the service.
        /// </summary>
        /// <typeparam name="TProgramModifier">Interface type of program modifiers. This serves as a differentiating key for the service.</typeparam>
        /// <returns>
        /// The current program modifier, otherwise a <b>NullProgramModifier</b>.
        /// </returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>()
            where TProgramModifier : class, IProgramModifier
        {
            return this.GetProgramModifier<TProgramModifier>(this._actionSide);
        }

        /// <summary>
        /// Gets the program modifier for the action side.
        /// </summary>
        /// <param name="actionSide">The action side.</param>
        /// <typeparam name="TProgramModifier">Interface type of program modifiers. This serves as a differentiating key for the service.</typeparam>
        /// <returns>The current program modifier, otherwise a <b>NullProgramModifier</b>, if the manager was disposed.</returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide)
            where TProgramModifier : class, IProgramModifier
        {
            // The null modifier is the fallback both after disposal and when no modifier of the
            // type exists.
            TProgramModifier programModifier = this._programModifierFactory.GetNullProgramModifier<TProgramModifier>();

            if (this._disposed)
            {
                return programModifier;
            }

            // The always-reset collection is searched first, so a match there wins over an
            // allow-keep modifier of the same type.
            IEnumerable<TProgramModifier> alwaysResetProgramModifiers = this._alwaysResetProgramModifierCollection[actionSide]
                                                                              .OfType<TProgramModifier>();

            // Only the first match is returned when a side holds several modifiers of the type.
            TProgramModifier alwaysResetProgramModifier = alwaysResetProgramModifiers.FirstOrDefault();

            if (alwaysResetProgramModifier != null)
            {
                return alwaysResetProgramModifier;
            }

            IEnumerable<TProgramModifier> allowKeepProgramModifiers = this._allowKeepProgramModifierCollection[actionSide]
                                                                          .OfType<TProgramModifier>();

            TProgramModifier allowKeepProgramModifier = allowKeepProgramModifiers.FirstOrDefault();

            if (allowKeepProgramModifier != null)
            {
                return allowKeepProgramModifier;
            }

            return programModifier;
        }

        /// <summary>
        /// Resets all available program modifiers to theirs initial or minimal value.
        /// </summary>
        public void ResetState()
        {
            // Resets modifiers from both collections on every action side, not only this manager's
            // side.
            foreach (var programModifier in this.AlwaysResetProgramModifiers.Concat(this.AllowKeepProgramModifiers))
            {
                programModifier.ResetState();
            }
        }

        /// <summary>
        /// Keeps all program modifiers which are filled with backup data from previous instances.
        /// </summary>
        public void KeepState()
        {
            // Only the always-reset modifiers are reset; allow-keep modifiers keep their state.
            foreach (var programModifier in this.AlwaysResetProgramModifiers)
            {
                programModifier.ResetState();
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Disposes all program modifier objects in this collection.
        /// </summary>
        public void Dispose()
        {
            // Modifiers are disposed before the flag is set; afterwards lookups return only null
            // modifiers.
            foreach (var programModifier in this.AlwaysResetProgramModifiers.Concat(this.AllowKeepProgramModifiers))
            {
                programModifier.Dispose();
            }

            this._disposed = true;
        }
        #endregion

        #region Private Helper

        /// <summary>
        /// Every action side must have a collection, possibly empty; a null one throws
        /// ArgumentNullException.
        /// </summary>
        private void EnsureNonNullProgramModifierCollections(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection, string argumentName)
        {
            bool noNulls = ActionSideExtensions.ActionSides.All(actionSide => programModifierCollection[actionSide] != null);

            if (!noNulls)
            {
                throw new ArgumentNullException(argumentName, "Expecting non-null program modifier collections across all action sides.");
            }
        }

        private void EnsureNonNullProgramModifiers(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection, string argumentName)
        {
            bool noNulls = this.GetProgramModifiers(programModifierCollection).All(programModifier => programModifier != null);

            if (!noNulls)
            {
                throw new ArgumentNullException(argumentName, "Expecting non-null program modifiers across all action sides.");
            }
        }

        private IEnumerable<IProgramModifier> GetProgramModifiers(IActionSideCollection<IEnumerable<IProgramModifier>> programModifierCollection)
        {
            // Flattens the modifiers of all action sides into one sequence; evaluated lazily on
            // each enumeration.
            return ActionSideExtensions.ActionSides.SelectMany(actionSide => programModifierCollection[actionSide]);
        }

        private IEnumerable<IProgramModifier> AlwaysResetProgramModifiers
        {
            get
            {
                return this.GetProgramModifiers(this._alwaysResetProgramModifierCollection);
            }
        }

        private IEnumerable<IProgramModifier> AllowKeepProgramModifiers
        {
            get
            {
                return this.GetProgramModifiers(this._allowKeepProgramModifierCollection);
            }
        }

        #endregion
    }
}
