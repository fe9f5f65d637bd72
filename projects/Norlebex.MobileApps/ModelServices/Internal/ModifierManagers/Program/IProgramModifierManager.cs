using System;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    /// <summary>
    /// Stores instances of program modifiers per <see cref="ActionSide"/> and add all of them to one or more <see cref="IModifiableProgram">modifiable programs</see>.
    /// </summary>
    /// <typeparam name="TModifier">The type of the modifier.</typeparam>
    public interface IProgramModifierManager<TModifier> where TModifier : class, IProgramModifier
    {
        /// <summary>
        /// Gets the collection of managed modifiers.
        /// </summary>
        IActionSideCollection<TModifier> Modifiers
        {
            // Holds one modifier for each action side.
            get;
        }

        /// <summary>
        /// Gets the modifier on fitting side.
        /// </summary>
        TModifier FittingSideModifier
        {
            // Modifier on the fitting side; the zoom service reads this one instead of the side
            // collection.
            get;
        }

        /// <summary>
        /// Occurs when a new modifier was added or an already added modifier was removed.
        /// </summary>
        event EventHandler ModifiersChanged;

        /// <summary>
        /// Occurs when the value of a modifier was updated.
        /// </summary>
        event EventHandler<ActionSideEventArgs> ModifierUpdated;

        /// <summary>
        /// Occurs when the availability of a modifier changed.
        /// </summary>
        event EventHandler<ActionSideEventArgs> ModifierIsAvailableChanged;

        /// <summary>
        /// Occurs when the error state of a modifier changed.
        /// </summary>
        event EventHandler<ActionSideEventArgs> ModifierErrorStateChanged;
    }
}
