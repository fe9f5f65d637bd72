/*
 * Tracks the TModifier modifiers of the active program. The constructor subscribes to
 * ActiveProgramChanged and loads the modifiers at once, and each later program change runs
 * UpdateModifiers again.
 */
using System;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public sealed class ActiveProgramModifierManager<TModifier> : ProgramModifierManagerBase<TModifier> where TModifier : class, IProgramModifier
    {
        private readonly IActiveProgramProvider _activeProgramProvider;

        public ActiveProgramModifierManager(IActiveProgramProvider activeProgramProvider, IFittingDataManager fittingDataManager) : base(fittingDataManager)
        {
            _activeProgramProvider = Core.Guard.ArgumentNotNull(activeProgramProvider, "activeProgramProvider");
            // Subscribing before the first UpdateModifiers means a change right after construction
            // is still caught.
            _activeProgramProvider.ActiveProgramChanged += OnActiveProgramChanged;
            UpdateModifiers();
        }

        protected override TModifier GetModifier(ActionSide actionSide)
        {
            // Reads ActiveProgram on each call rather than caching it, so the result follows the
            // program at call time.
            return _activeProgramProvider.ActiveProgram.GetModifier<TModifier>(actionSide);
        }

        private void OnActiveProgramChanged(object sender, EventArgs<IModifiableProgram> e)
        {
            UpdateModifiers();
        }
    }
}
