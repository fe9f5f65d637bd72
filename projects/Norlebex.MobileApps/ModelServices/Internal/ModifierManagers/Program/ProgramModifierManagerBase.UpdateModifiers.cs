/*
 * Re-reads the program modifier for every action side. Where the reference changed, it moves the
 * three event subscriptions from the old modifier to the new one. It then picks the modifier
 * stored under the fitting side. ModifiersChanged fires at most once per call, and only if a side
 * or the fitting-side modifier changed.
 */
using System;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public abstract partial class ProgramModifierManagerBase<TModifier> where TModifier : class, IProgramModifier
    {
        protected void UpdateModifiers()
        {
            var changed = false;
            foreach (var actionSide in ActionSideExtensions.ActionSides)
            {
                var oldModifier = _modifiers[actionSide];
                var newModifier = GetModifier(actionSide);
                // Comparison is by reference: an unchanged instance keeps its subscriptions, so no
                // handler is attached twice.
                if (ReferenceEquals(oldModifier, newModifier))
                {
                    continue;
                }

                if (oldModifier != null)
                {
                    // Detaching works only if each handler getter returns a delegate equal to the
                    // one attached earlier for that side.
                    oldModifier.ModifierUpdated -= GetModifierUpdatedEventHandler(actionSide);
                    oldModifier.IsAvailableChanged -= GetIsAvailableChangedEventHandler(actionSide);
                    oldModifier.ErrorStateChanged -= GetModifierErrorStateChangedEventHandler(actionSide);
                }

                _modifiers[actionSide] = newModifier;

                if (newModifier != null)
                {
                    newModifier.ModifierUpdated += GetModifierUpdatedEventHandler(actionSide);
                    newModifier.IsAvailableChanged += GetIsAvailableChangedEventHandler(actionSide);
                    newModifier.ErrorStateChanged += GetModifierErrorStateChangedEventHandler(actionSide);
                }

                changed = true;
            }

            // Runs after the loop, so the fitting side is looked up in the already refreshed map.
            var fittingSideModifier = _modifiers[GetFittingActionSide()];
            if (!ReferenceEquals(_fittingSideModifier, fittingSideModifier))
            {
                _fittingSideModifier = fittingSideModifier;
                changed = true;
            }

            if (changed)
            {
                ModifiersChanged.Notify(this, EventArgs.Empty);
            }
        }

        private ActionSide GetFittingActionSide()
        {
            if (!_fittingDataManager.HasFittingData)
            {
                return ActionSide.Both;
            }

            // A null result from ToActionSide also gives Both, the same as having no fitting data.
            return _fittingDataManager.FittingDescription.FittingSides.ToActionSide() ?? ActionSide.Both;
        }
    }
}
