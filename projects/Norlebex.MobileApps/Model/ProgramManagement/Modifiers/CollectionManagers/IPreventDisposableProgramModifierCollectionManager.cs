namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers.CollectionManagers
{
    /// <summary>
    /// Provides the capability to toggle the disposing of the collection manager
    /// </summary>
    public interface IPreventDisposableProgramModifierCollectionManager : IProgramModifierCollectionManagerInternal
    {
        /// <summary>
        /// Disables the disposing of the collection manager
        /// </summary>
        void DisableDispose();

        /// <summary>
        /// Enables the disposing of the collection manager
        /// </summary>
        void EnableDispose();

        /// <summary>
        /// Value indicating whether the disposing of the collection manager is enabled
        /// </summary>
        bool IsDiposingEnabled { get; }
    }
}
