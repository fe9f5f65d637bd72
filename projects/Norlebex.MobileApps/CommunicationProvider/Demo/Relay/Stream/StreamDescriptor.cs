/*
 * Read-only view of a stream built from a demo stream description. Each property reads the
 * description on every call, except State, which an optional updated state can override. The
 * one-argument constructor keeps the description's own state. The two-argument constructor guards
 * both arguments and then records a replacement state.
 */
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Demo.Data.Descriptions.Stream;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;
using StreamType = Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType;

namespace Norlebex.MobileApps.CommunicationProvider.Demo.Relay.Stream
{
    public sealed class StreamDescriptor : IStreamDescriptor
    {
        private readonly IStreamDescription _streamDescription;
        /// <summary>
        /// Null means there is no override. Only the two-argument constructor sets this field.
        /// </summary>
        private readonly StreamState? _updatedStreamState;

        public StreamDescriptor(IStreamDescription streamDescription)
        {
            _streamDescription = streamDescription;
        }

        public StreamDescriptor(IStreamDescription streamDescription, StreamState updatedStreamState)
        {
            _streamDescription = Guard.ArgumentNotNull(streamDescription, "streamDescription");
            _updatedStreamState = Guard.ArgumentIsDefined(updatedStreamState, "updatedStreamState");
        }

        public byte Identifier
        { 
            get { return _streamDescription.Identifier; }
        }

        public StreamState State
        {
            // With an updated state passed in, that state is reported whatever state the
            // description holds; without one, the description's own State is returned.
            get { return _updatedStreamState ?? _streamDescription.State; }
        }

        public HandsFreeProfileState HandsFreeProfileState
        {
            get { return _streamDescription.HandsFreeProfileState; }
        }

        public StreamType Type
        { 
            get { return _streamDescription.Type; }
        }

        public StreamCapabilities Capabilities
        { 
            get { return _streamDescription.Capabilities; }
        }
    }
}
