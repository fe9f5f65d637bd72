/*
 * Holds a fixed snapshot of one stream's identifier, type, state, capabilities and hands-free
 * state, converted from a protocol-level IAisDescriptor when it is built. Every field is readonly
 * and is set only in a constructor, so a descriptor never changes after creation. One shared empty
 * descriptor is created for the whole type and is returned by NullInstance on every instance.
 */
using System;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;
using StreamType = Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
	/// <summary>
	/// Stream descriptor.
	/// </summary>
	public sealed class StreamDescriptor : IStreamDescriptor
	{
        private readonly byte _identifier;
		private readonly StreamType _streamType;
		private readonly StreamState _streamState;
		private readonly StreamCapabilities _streamCapabilities;
		private readonly HandsFreeProfileState _handsFreeProfileState;

		/// <summary>
		/// Created once for the type; every descriptor's NullInstance returns this same object, so
		/// it can be recognised by reference comparison.
		/// </summary>
		private static readonly StreamDescriptor NullInstanceBackingField = new StreamDescriptor();

		private StreamDescriptor()
		{
		    // The empty descriptor uses Byte.MaxValue as its identifier, with an unknown type,
		    // an absent state, no capabilities and hands-free not applicable.
		    _identifier = Byte.MaxValue;
			_streamType = StreamType.Unknown;
			_streamState = StreamState.Absent;
			_streamCapabilities = StreamCapabilities.None;
			_handsFreeProfileState = HandsFreeProfileState.NotApplicable;
		}

		public StreamDescriptor(IAisDescriptor descriptor)
		{
			// The argument is checked before any of its members are read.
			Guard.ArgumentNotNull(descriptor, "descriptor");

			_identifier = descriptor.Id;
			// Each protocol value is mapped to its relay-side type by an extension conversion, and
			// only the converted values are kept, so callers never see the protocol types.
			_streamType = descriptor.Type.ToStreamType();
			_streamState = descriptor.State.ToStreamState();
			_streamCapabilities = descriptor.Capabilities.ToStreamCapabilities();
			_handsFreeProfileState = descriptor.HandsFreeProfileState.ToHandsFreeProfileState();
		}

        public byte Identifier
        {
            get { return _identifier; }
        }

		public StreamType Type
		{
			get { return _streamType; }
		}

		public StreamState State
		{
			get { return _streamState; }
		}

		public StreamCapabilities Capabilities
		{
			get { return _streamCapabilities; }
		}

		public HandsFreeProfileState HandsFreeProfileState
		{
			get { return _handsFreeProfileState; }
		}

		public IStreamDescriptor NullInstance
		{
			get { return NullInstanceBackingField; }
		}
	}
}
