/*
 * Holds one program's modifiers for the Left, Right and Both sides and re-raises each modifier's
 * own events as manager events tagged with the side they came from. Subclasses pick the source
 * program by overriding GetModifier. The side collection, fitting data and fitting-side modifier
 * live here. Each side has one fixed handler per event kind, chosen by the three lookup methods.
 * Every handler drops the modifier's payload and raises the matching manager event with only an
 * ActionSideEventArgs, so listeners must read the new value back from Modifiers.
 */
using System;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public abstract partial class ProgramModifierManagerBase<TModifier> : IProgramModifierManager<TModifier> where TModifier : class, IProgramModifier
    {
        private readonly IFittingDataManager _fittingDataManager;
        /// <summary>
        /// Created once in the constructor and exposed as-is through Modifiers, so callers keep the
        /// same collection object when the program changes.
        /// </summary>
        private readonly IActionSideCollection<TModifier> _modifiers;
        private TModifier _fittingSideModifier;

        protected ProgramModifierManagerBase(IFittingDataManager fittingDataManager)
        {
            _modifiers = new ActionSideCollection<TModifier>();
            _fittingDataManager = Core.Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
        }

        public IActionSideCollection<TModifier> Modifiers
        {
            get { return _modifiers; }
        }

        public TModifier FittingSideModifier
        {
            get { return _fittingSideModifier; }
        }

        public event EventHandler ModifiersChanged;

        public event EventHandler<ActionSideEventArgs> ModifierUpdated;

        public event EventHandler<ActionSideEventArgs> ModifierIsAvailableChanged;

        public event EventHandler<ActionSideEventArgs> ModifierErrorStateChanged;
        
        /// <summary>
        /// Implemented by subclasses to fetch the TModifier for one side from their own program.
        /// </summary>
        protected abstract TModifier GetModifier(ActionSide actionSide);

        /// <summary>
        /// Maps a side to its own handler method. Delegates compare equal by target and method, so
        /// any two delegates returned here for the same side are equal and can be used both to add
        /// and to remove that handler. A value other than Left, Both or Right throws
        /// InvalidOperationException.
        /// </summary>
        private EventHandler GetModifierUpdatedEventHandler(ActionSide actionSide)
        {
            switch (actionSide)
            {
                case ActionSide.Left:
                    return OnLeftModifierUpdated;
                case ActionSide.Both:
                    return OnBothModifierUpdated;
                case ActionSide.Right:
                    return OnRightModifierUpdated;
                default:
                    throw new InvalidOperationException("Invalid ActionSide");
            }
        }

        /// <summary>
        /// Same side-to-handler mapping as above, for availability changes. It throws on an unknown
        /// side.
        /// </summary>
        private EventHandler<EventArgs<bool>> GetIsAvailableChangedEventHandler(ActionSide actionSide)
        {
            switch (actionSide)
            {
                case ActionSide.Left:
                    return OnLeftModifierIsAvailableChanged;
                case ActionSide.Both:
                    return OnBothModifierIsAvailableChanged;
                case ActionSide.Right:
                    return OnRightModifierIsAvailableChanged;
                default:
                    throw new InvalidOperationException("Invalid ActionSide");
            }
        }

        /// <summary>
        /// Same mapping again, for error-state changes.
        /// </summary>
        private EventHandler<EventArgs<ModifierErrorStates>> GetModifierErrorStateChangedEventHandler(ActionSide actionSide)
        {
             switch (actionSide)
            {
                case ActionSide.Left:
                    return OnLeftModifierErrorStateChanged;
                case ActionSide.Both:
                    return OnBothModifierErrorStateChanged;
                case ActionSide.Right:
                    return OnRightModifierErrorStateChanged;
                default:
                    throw new InvalidOperationException("Invalid ActionSide");
            }           
        }

        /// <summary>
        /// Raised with the manager, not the modifier, as sender. The side is the only information
        /// passed on.
        /// </summary>
        private void OnLeftModifierUpdated(object sender, EventArgs e)
        {
            ModifierUpdated.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        /// <summary>
        /// The new availability value in e is discarded; listeners learn only that the left
        /// modifier's availability changed.
        /// </summary>
        private void OnLeftModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            ModifierIsAvailableChanged.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        /// <summary>
        /// e carries the new ModifierErrorStates, but only the side is forwarded.
        /// </summary>
        private void OnLeftModifierErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ModifierErrorStateChanged.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        private void OnBothModifierUpdated(object sender, EventArgs e)
        {
            ModifierUpdated.Notify(this, new ActionSideEventArgs(ActionSide.Both));
        }

        private void OnBothModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            ModifierIsAvailableChanged.Notify(this, new ActionSideEventArgs(ActionSide.Both));
        }

        private void OnBothModifierErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ModifierErrorStateChanged.Notify(this, new ActionSideEventArgs(ActionSide.Both));
        }

        private void OnRightModifierUpdated(object sender, EventArgs e)
        {
            ModifierUpdated.Notify(this, new ActionSideEventArgs(ActionSide.Right));
        }

        private void OnRightModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            ModifierIsAvailableChanged.Notify(this, new ActionSideEventArgs(ActionSide.Right));
        }

        private void OnRightModifierErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ModifierErrorStateChanged.Notify(this, new ActionSideEventArgs(ActionSide.Right));
        }
    }
}
