/*
 * Configuration type for toggle program modifiers; it adds no members.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Configuration.ToggleProgram
{
    public interface IToggleProgramModifierConfiguration : IProgramModifierConfiguration
    {
    }
}
