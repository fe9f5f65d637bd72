namespace Norlebex.MobileApps.Model.ProgramManagement
{
    /// <summary>
    /// A descriptor for the type of change made in the observable collection of programs
    /// </summary>
    public enum ProgramCollectionChangedAction
    {
        /// <summary>
        /// A default value indicating that no update has been done for the programs
        /// </summary>
        None,
        
        /// <summary>
        /// Indicates that new programs are added to the observable collection
        /// </summary>
        Add,

        /// <summary>
        /// Indicates that programs are removed from the observable collection
        /// </summary>        
        Remove,

        /// <summary>
        /// Indicates that the whole collection is changed
        /// </summary>        
        Reset,

        /// <summary>
        /// Indicates that one or more programs are updated
        /// </summary>        
        Update,
    }
}
