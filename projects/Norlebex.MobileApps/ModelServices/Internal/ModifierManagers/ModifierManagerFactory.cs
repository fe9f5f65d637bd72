/*
 * Builds modifier managers for three sources: the active program, the paused streaming program and
 * the current streamer. The four dependencies are injected once, passed through
 * Guard.ArgumentNotNull, and handed to each manager as it is built. Every Create call returns a
 * new manager that subscribes to its provider's change event in its constructor, so two calls give
 * two separate instances.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Fitting;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.StreamerManagement;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers
{
    public sealed class ModifierManagerFactory : IModifierManagerFactory
    {
        private readonly IActiveProgramProvider _activeProgramProvider;
        private readonly IStreamingProgramProvider _streamingProgramProvider;
        private readonly IStreamerManager _streamManager;
        private readonly IFittingDataManager _fittingDataManager;

        public ModifierManagerFactory(IActiveProgramProvider activeProgramProvider, IStreamingProgramProvider streamingProgramProvider, IStreamerManager streamManager, IFittingDataManager fittingDataManager)
        {
            _activeProgramProvider = Guard.ArgumentNotNull(activeProgramProvider, "activeProgramProvider");
            _streamingProgramProvider = Guard.ArgumentNotNull(streamingProgramProvider, "streamingProgramProvider");
            _streamManager = Guard.ArgumentNotNull(streamManager, "streamManager");
            _fittingDataManager = Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
        }

        /// <summary>
        /// The manager returned here follows ActiveProgramChanged and needs the fitting data
        /// manager for its base class.
        /// </summary>
        public IProgramModifierManager<TModifier> CreateActiveProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier
        {
            return new ActiveProgramModifierManager<TModifier>(_activeProgramProvider, _fittingDataManager);
        }

        public IProgramModifierManager<TModifier> CreatePausedProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier
        {
            // This manager reads the paused streaming program from the streaming provider instead
            // of the active program.
            return new PausedProgramModifierManager<TModifier>(_streamingProgramProvider, _fittingDataManager);
        }

        public IStreamerModifierManager<TModifier> CreateCurrentStreamerModifierManager<TModifier>() where TModifier : class, IStreamerModifier
        {
            // Only the streamer manager is passed, because streamer modifiers are not split by
            // side and need no fitting data.
            return new CurrentStreamerModifierManager<TModifier>(_streamManager);
        }
    }
}
