/*
 * Receives notice of the newly active program through a single callback.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement
{
    public interface IActiveProgramStateManager
    {
        void OnActiveProgramChanged(IModifiableProgram activeProgram);
    }
}
