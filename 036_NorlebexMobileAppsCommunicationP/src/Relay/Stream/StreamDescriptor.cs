/*
 * Holds an immutable snapshot of one stream's identifier, type, state, capabilities and hands-free
 * profile state. The public constructor takes an IAisDescriptor and converts each protocol-level
 * value into its model enum through conversion extensions. A private constructor builds a single
 * shared null object with fixed default values, and every instance hands that object out through
 * NullInstance.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    public sealed class StreamDescriptor : IStreamStateDescriptor, IStreamDescriptor
    {
        private readonly byte _identifier;
        private readonly StreamType _streamType;
        private readonly StreamState _streamState;
        private readonly StreamCapabilities _streamCapabilities;
        private readonly HandsFreeProfileState _handsFreeProfileState;

        /// <summary>
        /// Created once with the class and shared, so every NullInstance getter returns this same
        /// reference.
        /// </summary>
        private static readonly StreamDescriptor NullInstanceBackingField = new StreamDescriptor();

        /// <summary>
        /// Private, so only the shared null object gets these defaults: Byte.MaxValue as
        /// identifier, with None, Unavailable and NotActive for the rest.
        /// </summary>
        private StreamDescriptor()
        {
            _identifier = Byte.MaxValue;
            _streamType = StreamType.None;
            _streamState = StreamState.Unavailable;
            _streamCapabilities = StreamCapabilities.None;
            _handsFreeProfileState = HandsFreeProfileState.NotActive;
        }

        public StreamDescriptor(IAisDescriptor descriptor)
        {
            // The argument is validated first, ahead of every property read below.
            Guard.ArgumentNotNull(descriptor, "descriptor");
    
            // Id is copied as is, while the other four values go through the To… conversions. All
            // fields are readonly, so the result is fixed at construction.
            _identifier = descriptor.Id;
            _streamType = descriptor.Type.ToStreamType();
            _streamState = descriptor.State.ToStreamState();
            _streamCapabilities = descriptor.Capabilities.ToStreamCapabilities();
            _handsFreeProfileState = descriptor.HandsFreeProfileState.ToHandsFreeProfileState();
        }

        public byte Identifier
        {
            get
            {
                return _identifier;
            }
        }

        public StreamType Type
        {
            get
            {
                return _streamType;
            }
        }

        public StreamState State
        {
            get
            {
                return _streamState;
            }
        }

        public StreamCapabilities Capabilities
        {
            get
            {
                return _streamCapabilities;
            }
        }

        public HandsFreeProfileState HandsFreeProfileState
        {
            get 
            {
                return _handsFreeProfileState; 
            }
        }

        /// <summary>
        /// This is an instance property that returns the static object, so any descriptor,
        /// including the null object itself, yields the same reference.
        /// </summary>
        public IStreamDescriptor NullInstance
        {
            get 
            { 
                return NullInstanceBackingField; 
            }
        }
    }
}
