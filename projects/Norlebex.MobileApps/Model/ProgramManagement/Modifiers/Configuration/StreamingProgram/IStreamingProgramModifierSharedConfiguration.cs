/*
 * Configuration type for shared streaming program modifier settings; it adds no members.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    public interface IStreamingProgramModifierSharedConfiguration : IProgramModifierConfiguration
    {
    }
}
