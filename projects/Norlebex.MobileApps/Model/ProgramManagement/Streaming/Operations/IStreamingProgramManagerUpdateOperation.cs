using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Describes the operations for updating a streaming program.
    /// </summary>
    public interface IStreamingProgramManagerUpdateOperation
    {
        /// <summary>
        /// Updates the state of a streaming program. 
        /// </summary>
        /// <param name="streamingProgram">The streaming program.</param>
        /// <param name="streamStateDescriptor">The desriptor holding the required data to update the streaming program.</param>
        /// <returns>A descriptor for the change made to the collection.</returns>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamStateDescriptor streamStateDescriptor);

        /// <summary>
        /// Updates the capabilities of a streaming program. 
        /// </summary>
        /// <param name="streamingProgram">The streaming program.</param>
        /// <param name="streamCapabilitiesDescriptor">The desriptor holding the required data to update the streaming program.</param>
        /// <returns>A descriptor for the change made to the collection.</returns>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamCapabilitiesDescriptor streamCapabilitiesDescriptor);
    }
}
