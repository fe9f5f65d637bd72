using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Defines a class that manages the update operation of the streaming program.
    /// </summary>
    public interface IStreamingProgramManagerUpdateOperation
    {
        /// <summary>
        /// Updates the specified stream capabilities descriptor.
        /// </summary>
        /// <param name="streamingProgram">Streaming program</param>
        /// <param name="streamStateDescriptor">Stream state descriptor</param>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamStateDescriptor streamStateDescriptor);

        /// <summary>
        /// Updates the specified stream capabilities descriptor.
        /// </summary>
        /// <param name="streamingProgram">Streaming program</param>
        /// <param name="streamCapabilitiesDescriptor">Stream capabilities descriptor</param>
        ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamCapabilitiesDescriptor streamCapabilitiesDescriptor);
    }
}
