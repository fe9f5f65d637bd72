/*
 * Configuration type for shared phone streaming program modifier settings; it adds no members.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    public interface IStreamingPhoneProgramModifierSharedConfiguration : IProgramModifierConfiguration
    {
    }
}
