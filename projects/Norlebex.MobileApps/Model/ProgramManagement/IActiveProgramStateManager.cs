namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// Interface for the state manager for the active program.
    /// </summary>
    public interface IActiveProgramStateManager
    {
        /// <summary>
        /// Updates the volume control of the VTS plugin according to the active program.
        /// </summary>
        /// <param name="activeProgram">The newly active program.</param>
        void OnActiveProgramChanged(IModifiableProgram activeProgram);
    }
}
