using Norlebex.MobileApps.Model.Common;
using System;
using System.Linq;
using Norlebex.MobileApps.Core;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Program collection manager that encapsulates multiple managers.
    /// This should no be used externally. Use <see cref="ProgramModifierCollectionManagerProvider"/> to create/provide instances.
    /// </summary>
    public sealed class CompositeProgramModifierCollectionManager : IProgramModifierCollectionManagerInternal
    {
        #region Members

        private readonly IProgramModifierCollectionManagerInternal[] _programModifierCollectionManagers;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeProgramModifierCollectionManager"/> class.
        /// </summary>
        /// <param name="programModifierCollectionManagers">A list of <see cref="IProgramModifierCollectionManagerInternal"/> used as inner access points.</param>
        public CompositeProgramModifierCollectionManager(params IProgramModifierCollectionManagerInternal[] programModifierCollectionManagers)
        {
            _programModifierCollectionManagers = Guard.ArgumentNotNull(programModifierCollectionManagers, nameof(programModifierCollectionManagers));

            // An empty list is rejected, so every later First() call has an element.
            if (!programModifierCollectionManagers.Any())
                throw new ArgumentException(nameof(programModifierCollectionManagers));
            
            // Null entries are rejected here, because the action-side check below dereferences
            // every manager.
            if (programModifierCollectionManagers.Any(m => m == null))
                throw new ArgumentNullException(nameof(programModifierCollectionManagers));

            // All inner managers must share one action side. This allows ActionSide to be read
            // from the first manager alone.
            if (programModifierCollectionManagers.Select(m => m.ActionSide).Distinct().Count() != 1)
                throw new ArgumentException("All managers must have the same action side.");
        }
        #endregion

        #region Methods

        /// <summary>
        /// Dispose managed resources.
        /// </summary>
        public void Dispose()
        {
            // Every inner manager is disposed, so the composite owns the managers it is given.
            Foreach(_programModifierCollectionManagers, (m) => m.Dispose());
        }

        public bool HasProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier
        {
            return _programModifierCollectionManagers.Any(m => m.HasProgramModifier<TProgramModifier>(actionSide));
        }

        public ActionSide ActionSide
        {
            get { return _programModifierCollectionManagers.First().ActionSide;}
        }
        /// <summary>
        /// Gets a <see cref="IProgramModifier"/>.
        /// </summary>
        /// <typeparam name="TProgramModifier">Type of program modifier to be returned.</typeparam>
        /// <param name="actionSide">The action side to be accessed.</param>
        /// <returns>Program modifier of type <see cref="TProgramModifier"/>.</returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier
        {
            // The order of the constructor arguments is the lookup priority; the first manager
            // holding the modifier wins.
            foreach (var manager in _programModifierCollectionManagers)
            {
                if(manager.HasProgramModifier<TProgramModifier>(actionSide))
                    return manager.GetProgramModifier<TProgramModifier>(actionSide);
            }
            // When no manager holds the modifier, the result is whatever the first manager returns
            // for a missing type.
            return _programModifierCollectionManagers.First().GetProgramModifier<TProgramModifier>(actionSide);
        }

        /// <summary>
        /// Gets a <see cref="IProgramModifier"/> Use this if the side of the program modifier is not interesting.
        /// </summary>
        /// <typeparam name="TProgramModifier">Type of program modifier to be returned.</typeparam>
        /// <returns>Program modifier of type <see cref="TProgramModifier"/>.</returns>
        public TProgramModifier GetProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier
        {
            foreach (var manager in _programModifierCollectionManagers)
            {
                // Each manager is queried with its own action side. Because of the constructor
                // check, all of these are the same side.
                if (manager.HasProgramModifier<TProgramModifier>(manager.ActionSide))
                    return manager.GetProgramModifier<TProgramModifier>(manager.ActionSide);
            }
            // As in the side-specific overload, the first manager is the fallback when none
            // reports the modifier.
            var firstManager = _programModifierCollectionManagers.First();
            return firstManager.GetProgramModifier<TProgramModifier>(firstManager.ActionSide);
        }

        /// <summary>
        /// Reset internal program modifiers.
        /// </summary>
        public void ResetState()
        {
            Foreach(_programModifierCollectionManagers, (m) => m.ResetState());
        }

        /// <summary>
        /// Keep state of internal program modifiers.
        /// </summary>
        public void KeepState()
        {
            Foreach(_programModifierCollectionManagers, (m) => m.KeepState());
        }
        #endregion
        /// <summary>
        /// A shared helper that applies one action to every inner manager, in constructor order.
        /// </summary>
        private void Foreach(System.Collections.Generic.IEnumerable<IProgramModifierCollectionManager> programModifierCollectionManagers, 
            Action<IProgramModifierCollectionManager> action)
        {
            foreach (var programModifierCollectionManager in programModifierCollectionManagers)
            {
                action(programModifierCollectionManager);
            }
        }
    }
}
