/*
 * Declares the factory for modifier managers, each generic over the modifier interface it tracks:
 * two program variants, named active and paused, and one streamer variant, named current.
 * Constraints require a reference type that implements the matching modifier interface.
 */
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers;
using Norlebex.MobileApps.Model.StreamerManagement.Modifiers;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Program;
using Norlebex.MobileApps.ModelServices.Internal.ModifierManagers.Streamer;

namespace Norlebex.MobileApps.ModelServices.Internal.ModifierManagers
{
    public interface IModifierManagerFactory
    {
        IProgramModifierManager<TModifier> CreateActiveProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier;
        IProgramModifierManager<TModifier> CreatePausedProgramModifierManager<TModifier>() where TModifier : class, IProgramModifier;

        IStreamerModifierManager<TModifier> CreateCurrentStreamerModifierManager<TModifier>() where TModifier : class, IStreamerModifier;
    }
}
