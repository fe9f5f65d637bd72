using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Defines a class that manages the synchronize operation of the streaming program.
    /// </summary>
    public interface IStreamingProgramManagerSynchronizeOperation
    {
        /// <summary>
        /// Gets a value indicating whether this instance can synchronize.
        /// </summary>
        bool CanSynchronize { get; }

        /// <summary>
        /// Occurs when [can synchronize changed].
        /// </summary>
        event EventHandler CanSynchronizeChanged;

        /// <summary>
        /// Synchronizes all.
        /// </summary>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeAllAsync();

        /// <summary>
        /// Synchronizes the specified stream source identifier.
        /// </summary>
        /// <param name="streamIdentifier">StreamIdentifier of the stream source</param>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(byte streamIdentifier);
        /// <summary>
        /// Overload that uses a descriptor already in hand, so it need not be fetched by its
        /// identifier first.
        /// </summary>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(IStreamDescriptor streamDescriptor);
    }
}
