namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Describes the operations for removing streaming programs.
    /// </summary>
    public interface IStreamingProgramManagerRemoveOperation
    {
        /// <summary>
        /// Removes an expired streaming program.
        /// </summary>
        /// <param name="streamingProgram">The streaming program tor removed.</param>
        /// <returns>A descriptor for the change made to the collection due to the removed program.</returns>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Remove(IStreamingProgram streamingProgram);
    }
}
