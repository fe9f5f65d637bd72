/*
 * Configuration type for streaming program modifiers; it adds no members.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.StreamingProgram
{
    public interface IStreamingProgramModifierConfiguration : IProgramModifierConfiguration
    {
    }
}
