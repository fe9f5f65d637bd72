using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Common.Events;

namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming 
{
    /// <summary>
    /// Defines a class that creates streaming program.
    /// </summary>
    public interface IStreamingProgramFactory
    {
        /// <summary>
        /// Gets a value indicating whether this instance can create programs.
        /// </summary>
        bool CanCreatePrograms { get; }

        /// <summary>
        /// Occurs when [can create programs changed].
        /// </summary>
        event EventHandler<EventArgs<bool>> CanCreateProgramsChanged;

        /// <summary>
        /// Creates a streaming program from a stream source identifier.
        /// </summary>
        /// <param name="streamDescriptor">StreamDescriptor</param>
        /// <param name="streamName">Stream name</param>
        /// <returns>Streaming program</returns>
        IStreamingProgram CreateStreamingProgram(IStreamDescriptor streamDescriptor, string streamName);

        /// <summary>
        /// Creates a null streaming program.
        /// </summary>
        /// <returns>Null streaming program</returns>
        IStreamingProgram CreateNullStreamingProgram();
    }
}
