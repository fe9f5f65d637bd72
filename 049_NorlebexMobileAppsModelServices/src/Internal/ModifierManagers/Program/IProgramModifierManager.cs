/*
 * Describes a manager that holds program modifiers keyed by action side, plus the fitting-side
 * modifier. It raises events when the set changes and when one side's modifier updates, or its
 * availability or error state changes.
 */
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using System;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public interface IProgramModifierManager<TModifier> where TModifier : class, IProgramModifier
    {
        IActionSideCollection<TModifier> Modifiers { get; }
        TModifier FittingSideModifier { get; }

        event EventHandler ModifiersChanged;
        event EventHandler<ActionSideEventArgs> ModifierUpdated;
        event EventHandler<ActionSideEventArgs> ModifierIsAvailableChanged;
        event EventHandler<ActionSideEventArgs> ModifierErrorStateChanged;
    }
}
