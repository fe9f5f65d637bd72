/*
 * Shared core of the program modifier managers. It keeps a per-side collection of modifiers and a
 * fitting-side modifier, and re-raises each modifier's update, availability and error-state events
 * as manager events tagged with the side. Subclasses supply GetModifier to choose which program
 * the modifiers come from. The handler getters return a method-group delegate per side, and two
 * such delegates for the same method and instance compare equal, so a handler looked up again
 * matches one looked up earlier.
 */
using System;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public abstract partial class ProgramModifierManagerBase<TModifier> : IProgramModifierManager<TModifier> where TModifier : class, IProgramModifier
    {
        private readonly IFittingDataManager _fittingDataManager;

        /// <summary>
        /// Created once in the constructor and never replaced. Holders of Modifiers keep the same
        /// instance while its contents change.
        /// </summary>
        private readonly IActionSideCollection<TModifier> _modifiers;
        private TModifier _fittingSideModifier;

        protected ProgramModifierManagerBase(IFittingDataManager fittingDataManager)
        {
            _modifiers = new ActionSideCollection<TModifier>();
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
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
        /// <summary>
        /// These per-side events carry only the side in ActionSideEventArgs, not the modifier or
        /// the new value. Listeners must look up the modifier themselves.
        /// </summary>
        public event EventHandler<ActionSideEventArgs> ModifierUpdated;
        public event EventHandler<ActionSideEventArgs> ModifierIsAvailableChanged;
        public event EventHandler<ActionSideEventArgs> ModifierErrorStateChanged;

        /// <summary>
        /// Maps a side to the handler that re-raises ModifierUpdated with that side. Left, Both and
        /// Right are accepted, and any other value throws InvalidOperationException.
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
        /// Same mapping for availability changes. The handlers drop the bool payload and forward
        /// only the side.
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
        /// Same mapping for error-state changes. The ModifierErrorStates value is not forwarded.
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
        /// The sender becomes this manager rather than the modifier, so subscribers see the manager
        /// as the source.
        /// </summary>
        private void OnLeftModifierUpdated(object sender, EventArgs e)
        {
            ModifierUpdated.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        private void OnLeftModifierIsAvailableChanged(object sender, EventArgs<bool> e)
        {
            ModifierIsAvailableChanged.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        private void OnLeftModifierErrorStateChanged(object sender, EventArgs<ModifierErrorStates> e)
        {
            ModifierErrorStateChanged.Notify(this, new ActionSideEventArgs(ActionSide.Left));
        }

        /// <summary>
        /// Both is its own side, not Left and Right together. An update on the Both modifier is
        /// reported as Both only.
        /// </summary>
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

        /// <summary>
        /// Each subclass decides which program the side's modifier is taken from.
        /// </summary>
        protected abstract TModifier GetModifier(ActionSide actionSide);
    }
}
