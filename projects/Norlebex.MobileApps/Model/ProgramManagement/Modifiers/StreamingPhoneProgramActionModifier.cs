using System;
using System.Threading.Tasks;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Model.Common.Modifiers;
using Norlebex.MobileApps.Model.CommunicationProvider.Relays.Stream;
using Norlebex.MobileApps.Model.ProgramManagement.Modifiers.Descriptors;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.Model.ProgramManagement.Modifiers
{
    /// <summary>
    /// A program modifier for requesting a key press action while streaming.
    /// </summary>
    public sealed class StreamingPhoneProgramActionModifier : ConnectedRelayModifierBase<IUserActionStreamingProgramControlRelay>, IStreamingPhoneProgramActionModifier
    {
        /// <summary>
        /// One shared placeholder that is built without a relay or a descriptor, so
        /// StreamDescriptor is null on it.
        /// </summary>
        private static readonly StreamingPhoneProgramActionModifier NullInstanceBackingField;

        private readonly IStreamDescriptor _streamDescriptor;

        static StreamingPhoneProgramActionModifier()
        {
            NullInstanceBackingField = new StreamingPhoneProgramActionModifier();
        }

        /// <summary>
        /// Used only for the placeholder; callers cannot create a modifier that has no relay.
        /// </summary>
        private StreamingPhoneProgramActionModifier()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="StreamingPhoneProgramActionModifier"/> class.
        /// </summary>
        /// <param name="actionSideDescriptor">The descriptor defining which hearing device sides the modifier should represent.</param>
        /// <param name="streamingProgramControlRelay">The <see cref="IUserActionStreamingProgramControlRelay"/> to be used for binding the modifier to a hi accessory.</param>
        /// <param name="streamDescriptor">The <see cref="IStreamDescriptor" />.</param>
        public StreamingPhoneProgramActionModifier(IProgramModifierActionSideDescriptor actionSideDescriptor, IUserActionStreamingProgramControlRelay streamingProgramControlRelay, IStreamDescriptor streamDescriptor)
            : base(streamingProgramControlRelay)
        {
            Guard.ArgumentNotNull(actionSideDescriptor, "actionSideDescriptor");
            _streamDescriptor = Guard.ArgumentNotNull(streamDescriptor, "streamDescriptor");
        }

        /// <summary>
        /// Notifies the modifier that a phone call action of the specified type should be performed.
        /// </summary>
        /// <param name="phoneStreamCallAction">The <see cref="PhoneStreamCallAction"/> to be performed.</param>
        /// <returns>
        /// True if the phone call action was performed successfully; otherwise, false.
        /// </returns>
        public async Task<bool> TrySendPhoneCallAction(PhoneStreamCallAction phoneStreamCallAction)
        {
            // Undefined enum values are rejected before availability is checked, so an invalid
            // action fails even when the modifier is unavailable.
            Guard.ArgumentIsDefined(phoneStreamCallAction, "phoneCallAction");

            // When the modifier is unavailable the method returns false at once without calling
            // the relay.
            if (IsAvailable)
            {
                try
                {
                    await Relay.InitiatePhoneCallActionAsync(_streamDescriptor.Identifier, phoneStreamCallAction);
                    return true;
                }
                catch (RelayException exception)
                {
                    LogService.Log(this, LogSeverity.Error, "Failed to send a phone call action of '{0}' for stream descriptor '{1}': {2}", phoneStreamCallAction, _streamDescriptor, exception);
                }
            }

            return false;
        }

        /// <summary>
        /// Gets a <see cref="IStreamingPhoneProgramActionModifier" /> instance that does not perform any operation and represents an unavailable modifier.
        /// </summary>
        public static IStreamingPhoneProgramActionModifier NullInstance
        {
            get
            {
                return NullInstanceBackingField;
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
    }
}
