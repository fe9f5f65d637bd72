/*
 * Converts between the relay protocol's AIS stream, state, capability and hands-free enums and the
 * app's streaming model types, and wraps protocol descriptors in model descriptor objects. Every
 * method is a stateless extension that maps enum members by name through a switch. The Ais
 * conversions fall back to a None value for unmapped input. The phone call action conversion
 * instead throws, so an unmapped action raises an error rather than yielding a default.
 */
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Model.Streaming;
using System;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
    public static class StreamRelayExtensions
    {
        //////////////////////////////////////////////////////////////////////////

        public static PhoneCallAction ToPhoneCallAction(this PhoneStreamCallAction action)
        {
            // Maps eight PhoneStreamCallAction members to the PhoneCallAction members of the same
            // name; unlike the conversions below, its input is not an Ais type.
            switch (action)
            {
                case PhoneStreamCallAction.ConferenceCall:
                    return PhoneCallAction.ConferenceCall;
                case PhoneStreamCallAction.VoiceRecognition:
                    return PhoneCallAction.VoiceRecognition;
                case PhoneStreamCallAction.Dial:
                    return PhoneCallAction.Dial;
                case PhoneStreamCallAction.LastNumberRedial:
                    return PhoneCallAction.LastNumberRedial;
                case PhoneStreamCallAction.TransferCallToGateway:
                    return PhoneCallAction.TransferCallToGateway;
                case PhoneStreamCallAction.TransferCallToMobilePhone :
                    return PhoneCallAction.TransferCallToMobilePhone;
                case PhoneStreamCallAction.VoicePrivacy:
                    return PhoneCallAction.VoicePrivacy;
                case PhoneStreamCallAction.ReleaseCall:
                    return PhoneCallAction.ReleaseCall;
                // Any PhoneStreamCallAction without a case, including an undefined number cast to
                // the enum, throws ArgumentException naming the action parameter.
                default:
                    throw new ArgumentException("Unhandled PhoneStreamCallAction conversion.", "action");
            }
        }

        public static StreamType ToStreamType(this AisType type)
        {
            // Four stream types map by name. Any other AisType, including undefined values,
            // becomes StreamType.None instead of throwing.
            switch (type)
            {
                case AisType.DualVoiceControl:
                    return StreamType.DualVoiceControl;
                case AisType.MedleyStreaming:
                    return StreamType.MedleyStreaming;
                case AisType.MspCertTest:
                    return StreamType.MspCertTest;
                case AisType.RemoteMic:
                    return StreamType.RemoteMic;
                default:
                    return StreamType.None;
            }
        }

        public static StreamState ToStreamState(this AisState state)
        {
            // The four named states map across and everything else becomes StreamState.None. None
            // therefore also covers protocol states that have no case here.
            switch (state)
            {
                case AisState.Connected:
                    return StreamState.Connected;
                case AisState.Disconnected:
                    return StreamState.Disconnected;
                case AisState.Extended:
                    return StreamState.Extended;
                case AisState.Streaming:
                    return StreamState.Streaming;
                default:
                    return StreamState.None;
            }
        }

        public static StreamCapabilities ToStreamCapabilities(this AisCapabilities capabilities)
        {
            // Only Mono and Stereo are mapped; any other capability value gives
            // StreamCapabilities.None.
            switch (capabilities)
            {
                case AisCapabilities.Mono:
                    return StreamCapabilities.Mono;
                case AisCapabilities.Stereo:
                    return StreamCapabilities.Stereo;
                default:
                    return StreamCapabilities.None;
            }
        }

        public static HandsFreeProfileState ToHandsFreeProfileState(this AisHandsFreeProfileState profileState)
        {
            // Fourteen profile states map one-to-one by name. Unmatched values give
            // HandsFreeProfileState.None, which is distinct from NotConnected.
            switch (profileState)
            {
                case AisHandsFreeProfileState.Connected:
                    return HandsFreeProfileState.Connected;
                case AisHandsFreeProfileState.Connecting:
                    return HandsFreeProfileState.Connecting;
                case AisHandsFreeProfileState.Incoming:
                    return HandsFreeProfileState.Incoming;
                case AisHandsFreeProfileState.Outgoing:
                    return HandsFreeProfileState.Outgoing;
                case AisHandsFreeProfileState.Held:
                    return HandsFreeProfileState.Held;
                case AisHandsFreeProfileState.Waiting:
                    return HandsFreeProfileState.Waiting;
                case AisHandsFreeProfileState.Transferred:
                    return HandsFreeProfileState.Transferred;
                case AisHandsFreeProfileState.NotConnected:
                    return HandsFreeProfileState.NotConnected;
                case AisHandsFreeProfileState.NddNotSupported:
                    return HandsFreeProfileState.NddNotSupported;
                case AisHandsFreeProfileState.SdkNotSupported:
                    return HandsFreeProfileState.SdkNotSupported;
                case AisHandsFreeProfileState.VrdNotSupported:
                    return HandsFreeProfileState.VrdNotSupported;
                case AisHandsFreeProfileState.HpiNotSupported:
                    return HandsFreeProfileState.HpiNotSupported;
                case AisHandsFreeProfileState.CvcNotSupported:
                    return HandsFreeProfileState.CvcNotSupported;
                case AisHandsFreeProfileState.NoFeatureSupported:
                    return HandsFreeProfileState.NoFeatureSupported;
                default:
                    return HandsFreeProfileState.None;
            }
        }

        public static IStreamDescriptor ToStreamDescriptor(this IAisDescriptor descriptor)
        {
            // Each call returns a new StreamDescriptor built around the given descriptor.
            return new StreamDescriptor(descriptor);
        }

        public static IStreamStateDescriptor ToStreamStateDescriptor(this IAisStateDescriptor sateDescriptor)
        {
            // The returned StreamStateDescriptor keeps a reference to sateDescriptor and converts
            // its values on every property read, not once here.
            return new StreamStateDescriptor(sateDescriptor);
        }
    }
}
