namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Defines a class that manages the remove operation of the streaming program.
    /// </summary>
    public interface IStreamingProgramManagerRemoveOperation
    {
        /// <summary>
        /// Removes the specified stream source identifier.
        /// </summary>
        /// <param name="streamingProgram">Streaming program</param>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Remove(IStreamingProgram streamingProgram);
    }
}
