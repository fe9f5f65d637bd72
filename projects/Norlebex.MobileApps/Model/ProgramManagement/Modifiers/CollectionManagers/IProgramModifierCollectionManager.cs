using System;
using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Describes the behavior of a program modifier collection manager
    /// </summary>
    public interface IProgramModifierCollectionManager : IDisposable
    {
        /// <summary>
        /// Gets the program modifier of the defined type <see cref="TProgramModifier"/> for the specified <see cref="ActionSide"/>. If no associated program modifier is found, the null object is returned.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the requested <see cref="IProgramModifier"/>.</typeparam>
        /// <param name="actionSide">The <see cref="ActionSide"/> of the requested <see cref="IProgramModifier"/>.</param>
        /// <returns>The instance of the requested <see cref="IProgramModifier"/> for the specific <see cref="ActionSide"/>.</returns>
        /// <exception cref="InvalidOperationException">OverallOut is not  registered as program modifier.</exception>
        TProgramModifier GetProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier;

        /// <summary>
        /// Gets the program modifier of the defined type <see cref="TProgramModifier"/>. If no associated program modifier is found, the null object is returned.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the requested <see cref="IProgramModifier"/>.</typeparam>
        /// <returns>The instance of the requested <see cref="IProgramModifier"/>.</returns>
        TProgramModifier GetProgramModifier<TProgramModifier>() where TProgramModifier : class, IProgramModifier;

        /// <summary>
        /// Resets all executed operations/states of all program modifiers of a specific program.
        /// </summary>
        void ResetState();

        /// <summary>
        /// Keeps all executed operations/states to set new operations upon the old one.
        /// </summary>
        void KeepState();
    }
}
