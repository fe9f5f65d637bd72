/*
 * Mirrors the active-program manager but follows the paused streaming program. It subscribes to
 * PausedStreamingProgramChanged, loads the modifiers once in the constructor, and reloads them on
 * every change.
 */
using System;
using Norlebex.MobileApps.Core.Audiological.Shared.Common;
using Norlebex.MobileApps.Core.Common.Events;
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
            _streamingProgramProvider = Core.Guard.ArgumentNotNull(streamingProgramProvider, "streamingProgramProvider");
            // Hooked before the first UpdateModifiers so no later change goes unseen. The event
            // payload is ignored because the provider is queried again.
            _streamingProgramProvider.PausedStreamingProgramChanged += OnPausedStreamingProgramChanged;
            UpdateModifiers();
        }

        protected override TModifier GetModifier(ActionSide actionSide)
        {
            // PausedStreamingProgram is dereferenced directly, so it must be set whenever the
            // modifiers are refreshed.
            return _streamingProgramProvider.PausedStreamingProgram.GetModifier<TModifier>(actionSide);
        }

        private void OnPausedStreamingProgramChanged(object sender, EventArgs<IStreamingProgram> e)
        {
            UpdateModifiers();
        }
    }
}
