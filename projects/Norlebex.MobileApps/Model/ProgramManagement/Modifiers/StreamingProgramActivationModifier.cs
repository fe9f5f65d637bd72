using System;
using System.Globalization;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.ProgramManagement.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// Streaming program activation modifier.
    /// </summary>
    /// <seealso cref="ConnectedRelayModifierBase{TRelay}" />
    /// <seealso cref="IStreamingProgramActivationModifier" />
    public sealed class StreamingProgramActivationModifier : ConnectedRelayModifierBase<IUserActionStreamingProgramControlRelay>, IStreamingProgramActivationModifier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingProgramActivationModifier" /> class.
        /// </summary>
        /// <param name="actionSideDescriptor">The action side descriptor.</param>
        /// <param name="streamingProgramControlRelay">The streaming program control relay.</param>
        public StreamingProgramActivationModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionStreamingProgramControlRelay streamingProgramControlRelay)
            : base(streamingProgramControlRelay)
        {
            // The descriptor is validated so construction matches the other modifiers. It is not
            // stored, because activation and deactivation act on the relay alone.
            Guard.ArgumentNotNull(actionSideDescriptor, nameof(actionSideDescriptor));
        }

        #region Private Ctor
        /// <summary>
        /// Used only to build the shared null instance, which has no relay.
        /// </summary>
        private StreamingProgramActivationModifier()
        { }
        #endregion Private Ctor

        #region Public API

        /// <summary>
        /// Asynchronously tries to activate the given streaming program.
        /// </summary>
        /// <param name="streamingProgramDescriptor">The streaming program to be activated.</param>
        /// <returns><c>true</c> if the streaming program was activated; otherwise <c>false</c></returns>
        /// <exception cref="System.ArgumentNullException">streamingProgramDescriptor</exception>
        /// <exception cref="System.InvalidOperationException">Invalid streaming program descriptor.</exception>
        public async Task<bool> TryActivateStreamingProgramAsync(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Checked before availability, so a null descriptor always throws, even on the null
            // instance.
            Guard.ArgumentNotNull(streamingProgramDescriptor, nameof(streamingProgramDescriptor));
            if (!IsAvailable)
            {
                return false;
            }
            // Runs outside the try block. A descriptor that does not implement IStreamingProgram
            // throws InvalidOperationException to the caller instead of returning false.
            var streamingProgram = EnsureValidStreamingProgram(streamingProgramDescriptor);
            try
            {
                // The relay needs the program's Identifier, which only IStreamingProgram exposes.
                // That is why the descriptor is downcast first.
                await Relay.ActivateStreamAsync(streamingProgram.Identifier);
                return true;
            }
            catch (RelayException e)
            {
                // Only relay failures are logged and mapped to false. Other exceptions propagate.
                LogService.Log(this, LogSeverity.Error,
                         "Failed to activate streaming program to '{0}': {1}",
                         streamingProgram,
                         e);
                return false;
            }
        }

        /// <summary>
        /// Asynchronously tries to deactivate the currently active streaming program.
        /// </summary>
        /// <returns><c>true</c> if the streaming program was deactivated; otherwise <c>false</c></returns>
        public async Task<bool> TryDeactivateStreamingProgramAsync()
        {
            // An unavailable modifier reports false without contacting the device.
            if (!IsAvailable)
            {
                return false;
            }
            try
            {
                // Deactivates whatever stream is currently active. No program is named.
                await Relay.DeactivateStreamAsync();
                return true;
            }
            catch (RelayException e)
            {
                LogService.Log(this, LogSeverity.Error,
                         "Failed to deactivate streaming program: {0}",
                         e);
                return false;
            }
        }

        /// <summary>
        /// Gets the null instance.
        /// </summary>
        /// <value>
        /// The null instance.
        /// </value>
        public new static IStreamingProgramActivationModifier NullInstance
        {
            get
            {
                return NullInstanceBackingField;
            }
        }
        #endregion Public API

        #region Private Static Data
        private static readonly StreamingProgramActivationModifier NullInstanceBackingField = new StreamingProgramActivationModifier();
        #endregion Private Static Data
        #region Private Helpers

        private static IStreamingProgram EnsureValidStreamingProgram(IStreamingProgramDescriptor streamingProgramDescriptor)
        {
            // Uses a type check rather than a lookup. Only descriptors that are themselves
            // streaming programs are accepted.
            var program = streamingProgramDescriptor as IStreamingProgram;
            if (program != null)
            {
                return program;
            }
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid streaming program descriptor {0}", streamingProgramDescriptor));
        }
        #endregion
    }
}
