using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// The program modifier base to pause and resume a streaming program.
    /// </summary>
    public abstract class StreamingProgramPauseModifierBase : ConnectedRelayModifierBase<IUserActionStreamingProgramControlRelay>
    {
        /// <summary>
        /// Nothing checks this for null, and the parameterless constructor leaves it null, so
        /// subclasses must cope with a null descriptor.
        /// </summary>
        private readonly IStreamDescriptor _streamDescriptor;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected StreamingProgramPauseModifierBase()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing device sides the modifier should represent.</param>
        /// <param name="streamingProgramControlRelay">The <see cref="IUserActionStreamingProgramControlRelay"/> to be used for binding the modifier to a hi accessory.</param>
        /// <param name="streamDescriptor">The <see cref="IStreamDescriptor" />.</param>
        protected StreamingProgramPauseModifierBase(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionStreamingProgramControlRelay streamingProgramControlRelay, IStreamDescriptor streamDescriptor)
            : base(streamingProgramControlRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            _streamDescriptor = streamDescriptor;
        }

        /// <summary>
        /// Method to pause a streaming program.
        /// </summary>
        /// <returns>Runs the flow to pause a streaming program.</returns>
        public async Task PauseStreamingProgramAsync()
        {
            // Nothing happens when the modifier is unavailable, and the caller gets no sign of it
            // because the method returns nothing.
            if (IsAvailable)
            {
                try
                {
                    await PauseStreamingProgramAsync(_streamDescriptor);
                }
                catch (RelayException exception)
                {
                    LogService.Log(this, LogSeverity.Error, "Failed to pause streaming program: {0}", exception);
                }
            }
        }

        /// <summary>
        /// Method to resume a streaming program.
        /// </summary>
        /// <returns>Runs the flow to resume a streaming program.</returns>
        public async Task ResumeStreamingProgramAsync()
        {
            if (IsAvailable)
            {
                try
                {
                    await ResumeStreamingProgramAsync(_streamDescriptor);
                }
                catch (RelayException exception)
                {
                    LogService.Log(this, LogSeverity.Error, "Failed to resume streaming program '{0}': {1}", StreamDescriptor, exception);
                }
            }
        }

        /// <summary>
        /// Gets the descriptor defining the referenced stream.
        /// </summary>
        public IStreamDescriptor StreamDescriptor
        {
            get
            {
                return _streamDescriptor;
            }
        }

        /// <summary>
        /// Pauses the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">The <see cref="IStreamDescriptor"/> of the streaming program to be paused.</param>
        protected abstract Task PauseStreamingProgramAsync(IStreamDescriptor streamDescriptor);

        /// <summary>
        /// Resumes the streaming program.
        /// </summary>
        /// <param name="streamDescriptor">The <see cref="IStreamDescriptor"/> of the streaming program to be resumed.</param>
        protected abstract Task ResumeStreamingProgramAsync(IStreamDescriptor streamDescriptor);
    }
}
