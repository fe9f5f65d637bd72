using System;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
  /// <summary>
  /// Maps relay-protocol stream values onto the app's streaming model. Unknown inputs fall back to
  /// NotSet, except call actions, which throw.
  /// </summary>
  public static class StreamRelayExtensions
  {
    /// <summary>
    /// Throws on any unmapped action rather than returning a default, because the target enum here
    /// has no NotSet fallback in use.
    /// </summary>
    public static PhoneCallAction ToPhoneCallAction(this PhoneStreamCallAction action)
    {
      switch (action)
      {
        case PhoneStreamCallAction.AnswerCall:
          return PhoneCallAction.AnswerCall;

        case PhoneStreamCallAction.MuteCall:
          return PhoneCallAction.MuteCall;

        case PhoneStreamCallAction.RedialLast:
          return PhoneCallAction.RedialLast;

        case PhoneStreamCallAction.Reject:
          return PhoneCallAction.Reject;

        case PhoneStreamCallAction.ToggleActiveDevice:
          return PhoneCallAction.ToggleActiveDevice;

        case PhoneStreamCallAction.ToggleRinger:
          return PhoneCallAction.ToggleRinger;

        case PhoneStreamCallAction.UserInitiative:
          return PhoneCallAction.UserInitiative;

        case PhoneStreamCallAction.VoiceDial:
          return PhoneCallAction.VoiceDial;

        default:
          throw new ArgumentException("Unhandled PhoneStreamCallAction conversion.", "action");
      }
    }

    /// <summary>
    /// Any AisType not listed, including values added later to the protocol, maps to
    /// StreamType.NotSet instead of failing.
    /// </summary>
    public static StreamType ToStreamType(this AisType type)
    {
      switch (type)
      {
        case AisType.Audio1:
          return StreamType.Audio1;

        case AisType.Audio2:
          return StreamType.Audio2;

        case AisType.Data:
          return StreamType.Data;

        case AisType.Voice:
          return StreamType.Voice;

        default:
          return StreamType.NotSet;
      }
    }

    /// <summary>
    /// Unlisted AisState values become StreamState.NotSet, so callers must treat NotSet as
    /// "unknown", not as stopped.
    /// </summary>
    public static StreamState ToStreamState(this AisState state)
    {
      switch (state)
      {
        case AisState.Stopped:
          return StreamState.Stopped;

        case AisState.Playing:
          return StreamState.Playing;

        case AisState.Paused:
          return StreamState.Paused;

        case AisState.Connecting:
          return StreamState.Connecting;

        default:
          return StreamState.NotSet;
      }
    }

    public static StreamCapabilities ToStreamCapabilities(this AisCapabilities capabilities)
    {
      switch (capabilities)
      {
        case AisCapabilities.Mono:
          return StreamCapabilities.Mono;

        case AisCapabilities.Stereo:
          return StreamCapabilities.Stereo;

        default:
          return StreamCapabilities.NotSet;
      }
    }

    /// <summary>
    /// The protocol's CallActive states are renamed to AnswerCall states in the model. Any other
    /// value maps to NotSet.
    /// </summary>
    public static HandsFreeProfileState ToHandsFreeProfileState(this AisHandsFreeProfileState profileState)
    {
      switch (profileState)
      {
        case AisHandsFreeProfileState.Connected:
          return HandsFreeProfileState.Connected;

        case AisHandsFreeProfileState.Connecting:
          return HandsFreeProfileState.Connecting;

        case AisHandsFreeProfileState.Disconnected:
          return HandsFreeProfileState.Disconnected;

        case AisHandsFreeProfileState.Disconnecting:
          return HandsFreeProfileState.Disconnecting;

        case AisHandsFreeProfileState.Ringing:
          return HandsFreeProfileState.Ringing;

        case AisHandsFreeProfileState.InitiativeStarted:
          return HandsFreeProfileState.InitiativeStarted;

        case AisHandsFreeProfileState.InitiativeStarting:
          return HandsFreeProfileState.InitiativeStarting;

        // CallActiveStarting is reported as AnswerCallStarting, so model code sees the answer
        // step, not the protocol's wording.
        case AisHandsFreeProfileState.CallActiveStarting:
          return HandsFreeProfileState.AnswerCallStarting;

        case AisHandsFreeProfileState.CallActiveStarted:
          return HandsFreeProfileState.AnswerCallStarted;

        case AisHandsFreeProfileState.RedialStarted:
          return HandsFreeProfileState.RedialStarted;

        case AisHandsFreeProfileState.RedialStarting:
          return HandsFreeProfileState.RedialStarting;

        case AisHandsFreeProfileState.RejectStarted:
          return HandsFreeProfileState.RejectStarted;

        case AisHandsFreeProfileState.RejectStarting:
          return HandsFreeProfileState.RejectStarting;

        case AisHandsFreeProfileState.StreamStopped:
          return HandsFreeProfileState.StreamStopped;

        default:
          return HandsFreeProfileState.NotSet;
      }
    }

    /// <summary>
    /// Wraps the descriptor rather than copying it, so later reads reflect the underlying
    /// descriptor.
    /// </summary>
    public static IStreamDescriptor ToStreamDescriptor(this IAisDescriptor descriptor)
    {
      return new StreamDescriptor(descriptor);
    }

    public static IStreamStateDescriptor ToStreamStateDescriptor(this IAisStateDescriptor sateDescriptor)
    {
      return new StreamStateDescriptor(sateDescriptor);
    }
  }

  /// <summary>
  /// Live view over an IAisStateDescriptor. Each property converts on every read instead of
  /// caching.
  /// </summary>
  public sealed class StreamStateDescriptor : IStreamStateDescriptor
  {
    private readonly IAisStateDescriptor _descriptor;

    public StreamStateDescriptor(IAisStateDescriptor descriptor)
    {
      // Rejects null here so property getters never need to check it.
      _descriptor = Guard.ArgumentNotNull(descriptor, "descriptor");
    }

    public byte Identifier
    {
      get { return _descriptor.Id; }
    }

    public StreamState State
    {
      get { return _descriptor.State.ToStreamState(); }
    }

    public HandsFreeProfileState HandsFreeProfileState
    {
      get { return _descriptor.HandsFreeProfileState.ToHandsFreeProfileState(); }
    }

    /// <summary>
    /// Formats with the invariant culture so log output does not depend on device locale.
    /// </summary>
    public override string ToString()
    {
      return String.Format(CultureInfo.InvariantCulture, "[id: {0}, state: {1}, hfp: {2}]",
        Identifier, State, HandsFreeProfileState);
    }
  }
}
