using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming
{
    /// <summary>
    /// Describes the factory for creation of <see cref="IStreamingProgram"/>s.
    /// </summary>
    public interface IStreamingProgramFactory
    {
        /// <summary>
        /// Gets a value indicating whether streaming programs can be created or not.
        /// </summary>
        bool CanCreatePrograms { get; }

        /// <summary>
        /// Raised when <see cref="CanCreatePrograms"/> has changed.
        /// </summary>
        event EventHandler<EventArgs<bool>> CanCreateProgramsChanged;

        /// <summary>
        /// Creates a new streaming program.
        /// </summary>
        /// <param name="streamDescriptor">The corresponding stream descriptor.</param>
        /// <param name="streamName">The name of the stream.</param>
        /// <returns>A new instance of <see cref="IStreamingProgram"/>.</returns>
        IStreamingProgram CreateStreamingProgram(IStreamDescriptor streamDescriptor, string streamName);

        /// <summary>
        /// Creates a new streaming program null object.
        /// </summary>
        /// <returns>A new instance of  <see cref="IStreamingProgram"/>.</returns>
        IStreamingProgram CreateNullStreamingProgram();
    }
}
