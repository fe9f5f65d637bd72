/*
 * Same pattern as the active-program manager, but follows the streaming program that is paused.
 * Its modifiers are refreshed whenever the streaming provider raises
 * PausedStreamingProgramChanged.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program
{
    public sealed class PausedProgramModifierManager<TModifier> : ProgramModifierManagerBase<TModifier> where TModifier : class, IProgramModifier
    {
        private readonly IStreamingProgramProvider _streamingProgramProvider;

        public PausedProgramModifierManager(IStreamingProgramProvider streamingProgramProvider, IFittingDataManager fittingDataManager) : base(fittingDataManager)
        {
            _streamingProgramProvider = Guard.ArgumentNotNull(streamingProgramProvider, "streamingProgramProvider");
            // The handler is attached before the first refresh so a change raised later is not
            // lost. Through this handler the provider holds a reference to this manager.
            _streamingProgramProvider.PausedStreamingProgramChanged += OnPausedStreamingProgramChanged;

            // Initial fill, so Modifiers reflects the paused program right after construction.
            UpdateModifiers();
        }

        protected override TModifier GetModifier(ActionSide actionSide)
        {
            // Reads the side's modifier from the paused program at the time of the call, not from
            // the active one.
            return _streamingProgramProvider.PausedStreamingProgram.GetModifier<TModifier>(actionSide);
        }

        private void OnPausedStreamingProgramChanged(object sender, EventArgs<IStreamingProgram> e)
        {
            UpdateModifiers();
        }
    }
}
