using Norlebex.MobileApps.Model.Common;
using Norlebex.MobileApps.Model.ProgramManagement;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers
{
    /// <summary>
    /// Creates instances of <see cref="IProgramModifierManager{TModifier}"/> and <see cref="IStreamerModifierManager{TModifier}"/>.
    /// </summary>
    public interface IModifierManagerFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="IProgramModifierManager{TModifier}"/> that manages a modifier for each side and adds them to the active program.
        /// </summary>
        /// <typeparam name="TModifier">The type of the modifier.</typeparam>
        IProgramModifierManager<TModifier> CreateActiveProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier;

        /// <summary>
        /// Creates an instance of <see cref="IProgramModifierManager{TModifier}"/> that manages a modifier for each side and adds them to the policy paused program.
        /// </summary>
        /// <typeparam name="TModifier">The type of the modifier.</typeparam>
        IProgramModifierManager<TModifier> CreatePausedProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier;

        /// <summary>
        /// Creates an instance of <see cref="IStreamerModifierManager{TModifier}"/> that manages the currently active streamers modifier.
        /// </summary>
        /// <typeparam name="TModifier">The type of the modifier.</typeparam>
        IStreamerModifierManager<TModifier> CreateCurrentStreamerModifierManager<TModifier>() where TModifier : class, IStreamerModifier;
    }
}
