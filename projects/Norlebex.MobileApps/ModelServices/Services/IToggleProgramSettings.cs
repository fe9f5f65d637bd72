/*
 * Program settings whose entries are toggle program descriptors; no members added.
 */
using Norlebex.MobileApps.Model.ProgramManagement.Toggle;

namespace Norlebex.MobileApps.ModelServices.Services
{
    public interface IToggleProgramSettings : IProgramSettings<IToggleProgramDescriptor>
    {
    }
}
