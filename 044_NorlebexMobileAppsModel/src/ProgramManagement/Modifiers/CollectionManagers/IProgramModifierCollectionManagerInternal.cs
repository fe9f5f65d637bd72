/*
 * Extends the collection manager with its own action side and a check whether a modifier of a
 * given type exists for a side.
 */
using Norlebex.MobileApps.Core.Audiological.Shared.Common;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    public interface IProgramModifierCollectionManagerInternal : IProgramModifierCollectionManager
    {
        ActionSide ActionSide { get; }
        bool HasProgramModifier<TProgramModifier>(ActionSide actionSide) where TProgramModifier : class, IProgramModifier;
    }
}
