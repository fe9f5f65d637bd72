/*
 * Builds modifier managers for three sources: the active program, the paused streaming program and
 * the current streamer. The constructor captures four dependencies once. Each Create method passes
 * the ones it needs to a new generic manager, so every manager built by one factory observes the
 * same providers. Program managers also get the fitting data manager, while the streamer manager
 * needs only the streamer manager.
 */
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

        /// <summary>
        /// Every argument goes through Guard.ArgumentNotNull before it is stored, so the Create
        /// methods below can pass the fields on without checking them again.
        /// </summary>
        public ModifierManagerFactory(IActiveProgramProvider activeProgramProvider, IStreamingProgramProvider streamingProgramProvider, IStreamerManager streamManager, IFittingDataManager fittingDataManager)
        {
            _activeProgramProvider = Core.Guard.ArgumentNotNull(activeProgramProvider, "activeProgramProvider");
            _streamingProgramProvider = Core.Guard.ArgumentNotNull(streamingProgramProvider, "streamingProgramProvider");
            _streamManager = Core.Guard.ArgumentNotNull(streamManager, "streamManager");
            _fittingDataManager = Core.Guard.ArgumentNotNull(fittingDataManager, "fittingDataManager");
        }

        public IProgramModifierManager<TModifier> CreateActiveProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier
        {
            // Each call returns a fresh instance that subscribes itself to the provider's change
            // event in its own constructor, so two calls give two independent subscribers.
            return new ActiveProgramModifierManager<TModifier>(_activeProgramProvider, _fittingDataManager);
        }

        public IProgramModifierManager<TModifier> CreatePausedProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier
        {
            return new PausedProgramModifierManager<TModifier>(_streamingProgramProvider, _fittingDataManager);
        }

        /// <summary>
        /// Only the streamer manager is passed on, because streamer modifiers do not use fitting
        /// data here.
        /// </summary>
        public IStreamerModifierManager<TModifier> CreateCurrentStreamerModifierManager<TModifier>() where TModifier : class, IStreamerModifier
        {
            return new CurrentStreamerModifierManager<TModifier>(_streamManager);
        }
    }
}
