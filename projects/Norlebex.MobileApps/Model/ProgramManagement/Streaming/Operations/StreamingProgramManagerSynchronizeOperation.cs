/*
 * Builds streaming programs from what the connected accessory reports about its streams. The relay
 * fetches stream descriptors and names, and the factory turns each into an IStreamingProgram.
 * Results come back as ProgramCollectionChangedDescriptor values; a full sync merges one per
 * stream. Each public entry point first checks CanSynchronize, which is recomputed whenever the
 * relay status or the factory's readiness changes. When synchronization is not possible or a relay
 * call fails, callers get NullInstance instead of an exception.
 */
namespace Norlebex.MobileApps.Model.ProgramManagement.Streaming.Operations
{
    using Core;
    using Core.Common.Events;
    using Core.Logging;
    using global::Norlebex.MobileApps.CommunicationProvider;
    using global::Norlebex.MobileApps.CommunicationProvider.Relay;
    using global::Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
    using Model.Streaming;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Synchronize operation for <see cref="IStreamingProgramManager"/>
    /// </summary>
    public sealed class StreamingProgramManagerSynchronizeOperation : IStreamingProgramManagerSynchronizeOperation
    {
        #region Fields

        /// <summary>
        /// Source of stream descriptors and stream names; its StatusChanged event and Status feed
        /// into CanSynchronize.
        /// </summary>
        private readonly IStreamQueryRelay _streamQueryRelay;
        /// <summary>
        /// Creates the programs; its CanCreatePrograms flag and change event also feed into
        /// CanSynchronize.
        /// </summary>
        private readonly IStreamingProgramFactory _streamingProgramFactory;

        /// <summary>
        /// Backing field for CanSynchronize; only written through the private setter.
        /// </summary>
        private bool _canSynchronize;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="streamQueryRelay">The stream query relay</param>
        /// <param name="streamingProgramFactory">The <see cref="IStreamingProgramFactory"/></param>
        public StreamingProgramManagerSynchronizeOperation(
            IStreamQueryRelay streamQueryRelay,
            IStreamingProgramFactory streamingProgramFactory
            )
        {
            // Guard.ArgumentNotNull returns its argument, so the check and the assignment happen
            // in one step.
            _streamQueryRelay = Guard.ArgumentNotNull(streamQueryRelay, "streamQuery");
            _streamingProgramFactory = Guard.ArgumentNotNull(streamingProgramFactory, "streamingProgramFactory");

            // The starting state is computed before subscribing, so the flag is correct even if
            // neither dependency ever raises a change event.
            InitializeState();
            RegisterForEvents();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Current synchronization state, it is true just if all objects are present and the accessory is currently connected
        /// </summary>
        public bool CanSynchronize
        {
            get
            {
                return _canSynchronize;
            }
            private  set
            {
                // The field is passed by ref so ChangeAndNotify can store the new value and raise
                // CanSynchronizeChanged with this instance as sender.
                CanSynchronizeChanged.ChangeAndNotify(
                    ref _canSynchronize, 
                    value, 
                    this, 
                    EventArgs.Empty
                );
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// Fires when the CanSynchronize property changes.
        /// </summary>
        public event EventHandler CanSynchronizeChanged;
 
        #endregion
        #region Public Methods
        
        /// <summary>
        /// Synchronizes streaming with the current accessory by retrieving information about what kinds of streams the accessory supports.
        /// </summary>
        public async Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeAllAsync()
        {
            if (!CanSynchronize)
            {
                // canSynchronize should only be set to true if we know that we are in a sane state!
                return ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            }

            ProgramCollectionChangedDescriptor<IStreamingProgram> result;
            try
            {
                // Only RelayException from this query or from the per-stream work is caught; any
                // other exception reaches the caller.
                var streamDescriptors = await _streamQueryRelay.GetInfoForAllStreamsAsync();
                // A failed name lookup inside the per-stream work is handled there, so it does not
                // abort the whole sync.
                result = await ProcessStreamDescriptors(streamDescriptors);
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.Error, "Failed to synchronize streaming data from accessory: {0}", e);
                result = ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            }

            return result;
        }

        #endregion
        #region Public Methodss

        /// <summary>
        /// Synchronizes streaming for a specific stream with the current accessory after the stream was created. 
        /// </summary>
        /// <param name="streamIdentifier">Id the information should be queried for</param>
        public async Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(Byte streamIdentifier)
        {
            if (!CanSynchronize)
            {
                // canSynchronize should only be set to true if we know that we are in a sane state!
                return ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            }

            ProgramCollectionChangedDescriptor<IStreamingProgram> result;
            try
            {
                // A null descriptor from the relay means nothing is known about this identifier,
                // and it yields NullInstance.
                IStreamDescriptor streamDescriptor = await _streamQueryRelay.GetInfoForSingleStreamAsync(streamIdentifier);
                if (streamDescriptor == null)
                {
                    result = ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
                }
                else
                {
                    // The overload rechecks CanSynchronize, because the state may have changed
                    // while the query was awaited.
                    result = await SynchronizeSingleAsync(streamDescriptor);
                }
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.Error, "Error retrieving stream descriptor for stream: '{0}' - ignoring stream ({1})", streamIdentifier, e);
                result = ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            }

            return result;
        }

        /// <summary>
        /// Synchronizes streaming for a specific stream with the current accessory after the stream was created. 
        /// </summary>
        /// <param name="streamDescriptor">For which the information should be queried</param>
        public async Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> SynchronizeSingleAsync(IStreamDescriptor streamDescriptor)
        {
            Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");

            // A stream in an unusable state produces no program, so the caller receives
            // NullInstance rather than an Add.
            if (!CanSynchronize || !IsStreamAvailable(streamDescriptor))
            {
                return ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            }

            // If the lookup below throws, this empty name is kept and the program is still
            // created.
            string streamName = String.Empty;
            try
            {
                streamName = await _streamQueryRelay.GetStreamNameAsync(streamDescriptor.Identifier);
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.Error, "Error retrieving stream name for stream: '{0}' - using empty string for name of stream ({1})", streamDescriptor, e);
            }

            IStreamingProgram result = _streamingProgramFactory.CreateStreamingProgram(streamDescriptor, streamName);

            LogService.Log(this, LogSeverity.Info, "Creating new streaming program: {0}", result);

            // An Add change that carries exactly the one new program.
            return new ProgramCollectionChangedDescriptor<IStreamingProgram>(
                ProgramCollectionChangedAction.Add,
                new[] { result }
            );
        }

        #endregion
        #region Nonpublic Methods

        private void InitializeState()
        {
            CanSynchronize = DetermineIfSynchronizationIsPossible();
        }

        /// <summary>
        /// Both events go to the same handler, which recomputes the flag from both sources.
        /// </summary>
        private void RegisterForEvents()
        {
            _streamQueryRelay.StatusChanged += OnCanSynchronizeDependencyChanged;
            _streamingProgramFactory.CanCreateProgramsChanged += OnCanSynchronizeDependencyChanged;
        }

        /// <summary>
        /// Both conditions must hold. For example, a connected relay with a factory that cannot yet
        /// create programs gives false.
        /// </summary>
        private bool DetermineIfSynchronizationIsPossible()
        {
            return _streamQueryRelay.Status == RelayStatus.Connected
                && _streamingProgramFactory.CanCreatePrograms;
        }

        /// <summary>
        /// Ignores sender and args and re-reads both dependencies, so either event alone keeps the
        /// flag correct.
        /// </summary>
        private void OnCanSynchronizeDependencyChanged(object sender, System.EventArgs e)
        {
            CanSynchronize = DetermineIfSynchronizationIsPossible();
        }

        private async Task<ProgramCollectionChangedDescriptor<IStreamingProgram>> ProcessStreamDescriptors(IEnumerable<IStreamDescriptor> streamDescriptors)
        {
            // Access collection once to make sure it isn't changed while we iterate.
            var streamDescriptorsArray = Guard.ArgumentNotNull(streamDescriptors, "streamDescriptors").ToArray();

            // Starting from NullInstance means an empty descriptor list, or one where no stream is
            // usable, returns NullInstance.
            var result = ProgramCollectionChangedDescriptor<IStreamingProgram>.NullInstance;
            foreach (var streamDescriptor in streamDescriptorsArray)
            {
                // Streams are processed one at a time and in order. If CanSynchronize turns false
                // partway through, the remaining streams contribute NullInstance.
                var descriptor = await SynchronizeSingleAsync(streamDescriptor);
                // Merge folds each per-stream result into the running total. With three streams
                // where one is NotAvailable, two Add results are combined.
                result = result.Merge(descriptor);
            }

            return result;
        }

        private bool IsStreamAvailable(IStreamDescriptor streamDescriptor)
        {
            if (streamDescriptor == null)
            {
                return false;
            }

            // Only the pairing, hands-free-connected and paired states count as usable.
            switch (streamDescriptor.State)
            {
                case StreamState.NotAvailable:
                case StreamState.Unknown:
                    return false;
                case StreamState.PairingWithHandsFreeProfile:
                case StreamState.HandsFreeProfileConnected:
                case StreamState.Paired:
                    return true;
                // Any state value not listed above is logged and treated as unavailable, so no
                // program is created for it.
                default:
                {
                    LogService.Log(
                        this,
                        LogSeverity.Error,
                        "Unknown stream state of '{0}' for streaming '{1}' ignoring add request.",
                        streamDescriptor.State,
                        streamDescriptor.Identifier
                    );
                    return false;
                }
            }
        }
        #endregion
    }
}
