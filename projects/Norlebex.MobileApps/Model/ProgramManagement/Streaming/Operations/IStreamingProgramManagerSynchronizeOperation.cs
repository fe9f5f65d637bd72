using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    /// <summary>
    /// Describes the operation for synchronizing the streaming program collection with the streaming descriptors.
    /// </summary>
    public interface IStreamingProgramManagerSynchronizeOperation
    {
        /// <summary>
        /// Raised when the property <see cref="CanSynchronize"/> has changed.
        /// </summary>
        event EventHandler CanSynchronizeChanged;

        /// <summary>
        /// Gets a value indicating whether the streaming program can be synchronized or not.
        /// </summary>
        bool CanSynchronize { get; }

        /// <summary>
        /// Synchronizes all available streaming program.
        /// </summary>
        /// <returns>The descriptor for the change made to the collection.</returns>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeAllAsync();

        /// <summary>
        /// Synchronizes a single streaming program specified by the streaming identifier.
        /// </summary>
        /// <param name="streamIdentifier">The streaming identifier.</param>
        /// <returns>The descriptor for the change made to the collection.</returns>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(byte streamIdentifier);

        /// <summary>
        /// Synchronizes a single streaming program specified by a stream descriptor.
        /// </summary>
        /// <param name="streamDescriptor">The stream descriptor.</param>
        /// <returns>The descriptor for the change made to the collection.</returns>
        Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(IStreamDescriptor streamDescriptor);
    }
}
