using Norlebex.MobileApps.Model.Fitting;

namespace Norlebex.MobileApps.Model.ProgramManagement.Toggle
{
    /// <summary>
    /// A fitted hearing instrument program that the user toggles to.
    /// </summary>
    public interface IToggleProgram : IToggleProgramDescriptor, IModifiableProgramInternal
    {
        ProgramToggleId ProgramToggleId { get; }
    }
}
