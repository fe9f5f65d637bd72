using Norlebex.MobileApps.Model.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Provides an internal interface
    /// </summary>
    public interface IProgramModifierCollectionManagerInternal : IProgramModifierCollectionManager
    {
        /// <summary>
        /// Checks whether a program modifier with the defined type <see cref="TProgramModifier"/> exists for the defined <see cref="ActionSide"/>.
        /// </summary>
        /// <typeparam name="TProgramModifier">The type of the program modifier which should be checked.</typeparam>
        /// <param name="actionSide">The action side which applies for the program modifier.</param>
        /// <returns>True if a program modifier of the defined type <see cref="TProgramModifier"/> for the defined <see cref="ActionSide"/> exists; otherwise false.</returns>
        bool HasProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier;

        /// <summary>
        /// Gets the action side for the modifiers
        /// </summary>
        ActionSide ActionSide { get; }
    }
}
