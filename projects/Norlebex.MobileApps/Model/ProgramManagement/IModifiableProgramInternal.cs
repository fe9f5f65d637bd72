namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// The part of a program that the program state engine drives.
    /// </summary>
    public interface IModifiableProgramInternal : IModifiableProgram
    {
        void ResetState();

        void KeepState();

        bool SetActive();

        bool SetInactive();
    }
}
