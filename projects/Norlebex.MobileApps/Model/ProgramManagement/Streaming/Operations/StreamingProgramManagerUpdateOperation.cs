/*
 * Applies incoming stream notifications to an existing streaming program and reports what changed.
 * State notifications either update the program's state or, for states meaning the stream is gone
 * or unrecognized, hand the program to the remove operation and return that operation's result
 * unchanged. Capability notifications always update the program in place. Each path returns a
 * single-program Update descriptor unless removal was chosen.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    using Core;
    using Core.Logging;
    using global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Model.Streaming;

    /// <summary>
    /// Update operation for <see cref="IStreamingProgramManager"/>
    /// </summary>
    public sealed class StreamingProgramManagerUpdateOperation : IStreamingProgramManagerUpdateOperation
    {
        #region Fields

        /// <summary>
        /// The remove operation that decides the result whenever a state change means the program
        /// should go away.
        /// </summary>
        private readonly IStreamingProgramManagerRemoveOperation _streamingProgramManagerRemoveOperation;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="streamingProgramManagerRemoveOperation"><see cref="IStreamingProgramManagerRemoveOperation"/></param>
        public StreamingProgramManagerUpdateOperation(IStreamingProgramManagerRemoveOperation streamingProgramManagerRemoveOperation)
        {
            _streamingProgramManagerRemoveOperation = Guard.ArgumentNotNull(streamingProgramManagerRemoveOperation, "streamingProgramManagerRemoveOperation");
        }
        #endregion

        #region IStreamingProgramManagerUpdateOperation methods
        
        /// <summary>
        /// Updates the <see cref="IStreamingProgram"/> based on received <see cref="IStreamStateDescriptor"/> 
        /// </summary>
        /// <param name="streamingProgram">Current <see cref="IStreamingProgram"/></param>
        /// <param name="streamStateDescriptor">Current <see cref="IStreamStateDescriptor"/></param>
        /// <returns>Update result in a <see cref="ProgramCollectionChangedDescriptor{IStreamingProgram}"/></returns>
        public ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamStateDescriptor streamStateDescriptor)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");
            Guard.ArgumentNotNull(streamStateDescriptor, "streamStateDescriptor");

            // NotAvailable and Unknown mean the stream is gone. The three pairing and connected
            // states keep the program and refresh its state.
            switch (streamStateDescriptor.State)
            {
                case StreamState.NotAvailable:
                case StreamState.Unknown:
                {
                    // The remove operation's descriptor is returned as is; no state update is
                    // applied first.
                    return _streamingProgramManagerRemoveOperation.Remove(streamingProgram);
                }

                case StreamState.PairingWithHandsFreeProfile:
                case StreamState.HandsFreeProfileConnected:
                {
                    // Both the hands-free profile state and the stream state come from the same
                    // descriptor.
                    UpdateProgramState(streamingProgram, streamStateDescriptor);

                    // An Update change carrying the same program instance that was just modified.
                    return new ProgramCollectionChangedDescriptor<IStreamingProgram>(
                        ProgramCollectionChangedAction.Update,
                        new[] { streamingProgram }
                        );
                }

                case StreamState.Paired:
                {
                    UpdateProgramState(streamingProgram, streamStateDescriptor);

                    return new ProgramCollectionChangedDescriptor<IStreamingProgram>(
                        ProgramCollectionChangedAction.Update,
                        new[] { streamingProgram }
                    );
                }

                // A state value outside the known cases is logged and then handled like
                // NotAvailable, by removing the program.
                default:
                {
                    LogService.Log(
                        this,
                        LogSeverity.Error,
                        "Unknown stream state '{0}' detected for stream '{1}'",
                        streamStateDescriptor.State,
                        streamStateDescriptor.Identifier
                    );

                    return _streamingProgramManagerRemoveOperation.Remove(streamingProgram);
                }
            }
        }
        
        /// <summary>
        /// Updates the <see cref="IStreamingProgram"/> based on received <see cref="IStreamCapabilitiesDescriptor"/> 
        /// </summary>
        /// <param name="streamingProgram">Current <see cref="IStreamingProgram"/></param>
        /// <param name="streamCapabilitiesDescriptor">Current <see cref="IStreamCapabilitiesDescriptor"/></param>
        /// <returns>Update result in a <see cref="ProgramCollectionChangedDescriptor{IStreamingProgram}"/></returns>
        public ProgramCollectionChangedDescriptor<IStreamingProgram> Update(IStreamingProgram streamingProgram, IStreamCapabilitiesDescriptor streamCapabilitiesDescriptor)
        {
            Guard.ArgumentNotNull(streamingProgram, "streamingProgram");
            Guard.ArgumentNotNull(streamCapabilitiesDescriptor, "streamCapabilitiesDescriptor");

            // Capabilities are applied regardless of the program's current stream state.
            streamingProgram.Update(streamCapabilitiesDescriptor.Capabilities);

            // Always reports an Update for this one program; this path never removes it.
            return new ProgramCollectionChangedDescriptor<IStreamingProgram>(
                ProgramCollectionChangedAction.Update,
                new[] { streamingProgram }
            );
        }
        #endregion
        #region Nonpublic Methods

        private void UpdateProgramState(IStreamingProgram streamingProgram, IStreamStateDescriptor streamStateDescriptor)
        {
            // The hands-free profile state is applied before the stream state, on the same program
            // instance.
            streamingProgram.Update(streamStateDescriptor.HandsFreeProfileState);
            streamingProgram.Update(streamStateDescriptor.State);
        }
        #endregion
    }
}
