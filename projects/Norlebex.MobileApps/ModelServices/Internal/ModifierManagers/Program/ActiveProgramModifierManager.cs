/*
 * Supplies the per-side modifiers of whichever program is active, and refreshes the base class's
 * modifiers each time the provider reports a new active program.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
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
            _activeProgramProvider = Guard.ArgumentNotNull(activeProgramProvider, "activeProgramProvider");
            // The subscription comes before the first refresh, so no change is missed. Through
            // this handler the provider holds a reference to this manager.
            _activeProgramProvider.ActiveProgramChanged += OnActiveProgramChanged;

            // Fills the modifiers at construction, so they are ready before any change event
            // arrives.
            UpdateModifiers();
        }

        protected override TModifier GetModifier(ActionSide actionSide)
        {
            // Base-class hook for the per-side lookup. It reads the TModifier for the given side
            // from the program that is active at the moment of the call.
            return _activeProgramProvider.ActiveProgram.GetModifier<TModifier>(actionSide);
        }

        private void OnActiveProgramChanged(object sender, EventArgs<IModifiableProgram> e)
        {
            UpdateModifiers();
        }
    }
}
