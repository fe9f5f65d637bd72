/*
 * Translates relay-protocol stream values (call actions, AIS types, states, capabilities and
 * hands-free profile states) into the app's streaming model. It also wraps AIS descriptors in
 * model-facing objects. Most conversions map unrecognized input to Unknown, while the call-action
 * conversion throws. StreamStateDescriptor runs these conversions each time a property is read, so
 * a model view always goes through the same mapping rules.
 */
using System;
using System.Globalization;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Model.Streaming;
using Norlebex.MobileApps.WapLinkPlus.Protocols.RelayAisControl.Types;
using StreamType = Norlebex.MobileApps.CommunicationProvider.Relay.Stream.StreamType;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
  /// <summary>
  /// Maps relay-protocol stream values onto the app's streaming model. Unknown inputs fall back to
  /// Unknown, except call actions, which throw.
  /// </summary>
  public static class StreamRelayExtensions
  {
    /// <summary>
    /// Throws on any unmapped action rather than returning a default, because the target enum here
    /// has no Unknown fallback in use.
    /// </summary>
    public static PhoneCallAction ToPhoneCallAction(this PhoneStreamCallAction action)
    {
      switch (action)
      {
        // Each action maps to the model value with the same name; only these eight are accepted.
        case PhoneStreamCallAction.Accept:
          return PhoneCallAction.Accept;

        case PhoneStreamCallAction.Hold:
          return PhoneCallAction.Hold;

        case PhoneStreamCallAction.Redial:
          return PhoneCallAction.Redial;

        case PhoneStreamCallAction.Reject:
          return PhoneCallAction.Reject;

        case PhoneStreamCallAction.Transfer:
          return PhoneCallAction.Transfer;

        case PhoneStreamCallAction.HangUp:
          return PhoneCallAction.HangUp;

        case PhoneStreamCallAction.CallPredefinedNo:
          return PhoneCallAction.CallPredefinedNo;

        case PhoneStreamCallAction.VoiceDial:
          return PhoneCallAction.VoiceDial;

        default:
          // The parameter name is passed so that the exception identifies which argument was
          // rejected.
          throw new ArgumentException("Unhandled PhoneStreamCallAction conversion.", "action");
      }
    }

    /// <summary>
    /// Any AisType not listed, including values added later to the protocol, maps to
    /// StreamType.Unknown instead of failing.
    /// </summary>
    public static StreamType ToStreamType(this AisType type)
    {
      switch (type)
      {
        // Only these four transport types have model equivalents; the default branch covers
        // everything else.
        case AisType.A2dp:
          return StreamType.A2dp;

        case AisType.Jack:
          return StreamType.Jack;

        case AisType.Euro:
          return StreamType.Euro;

        case AisType.HandsFreeProfile:
          return StreamType.HandsFreeProfile;

        default:
          return StreamType.Unknown;
      }
    }

    /// <summary>
    /// Unlisted AisState values become StreamState.Unknown, so callers must treat Unknown as
    /// "unknown", not as available.
    /// </summary>
    public static StreamState ToStreamState(this AisState state)
    {
      switch (state)
      {
        case AisState.Available:
          return StreamState.Available;

        case AisState.Active:
          return StreamState.Active;

        case AisState.Ringing:
          return StreamState.Ringing;

        case AisState.Absent:
          return StreamState.Absent;

        default:
          return StreamState.Unknown;
      }
    }

    /// <summary>
    /// The value must match None or IsVolumeAdjustable exactly; any other value, whatever bits it
    /// holds, becomes StreamCapabilities.Unknown.
    /// </summary>
    public static StreamCapabilities ToStreamCapabilities(this AisCapabilities capabilities)
    {
      switch (capabilities)
      {
        case AisCapabilities.None:
          return StreamCapabilities.None;

        case AisCapabilities.IsVolumeAdjustable:
          return StreamCapabilities.IsVolumeAdjustable;

        default:
          return StreamCapabilities.Unknown;
      }
    }

    /// <summary>
    /// Protocol and model states share their names. Any other value maps to Unknown.
    /// </summary>
    public static HandsFreeProfileState ToHandsFreeProfileState(this AisHandsFreeProfileState profileState)
    {
      switch (profileState)
      {
        case AisHandsFreeProfileState.PhoneAudioActive:
          return HandsFreeProfileState.PhoneAudioActive;

        case AisHandsFreeProfileState.NotApplicable:
          return HandsFreeProfileState.NotApplicable;

        case AisHandsFreeProfileState.Disconnected:
          return HandsFreeProfileState.Disconnected;

        case AisHandsFreeProfileState.Terminated3WC:
          return HandsFreeProfileState.Terminated3WC;

        case AisHandsFreeProfileState.RingingIn:
          return HandsFreeProfileState.RingingIn;

        case AisHandsFreeProfileState.RingingOut:
          return HandsFreeProfileState.RingingOut;

        case AisHandsFreeProfileState.DiallingActive:
          return HandsFreeProfileState.DiallingActive;

        case AisHandsFreeProfileState.Ringing3WC:
          return HandsFreeProfileState.Ringing3WC;

        case AisHandsFreeProfileState.HsAudioActive:
          return HandsFreeProfileState.HsAudioActive;

        case AisHandsFreeProfileState.Active3WC:
          return HandsFreeProfileState.Active3WC;

        case AisHandsFreeProfileState.DiallingCancelled:
          return HandsFreeProfileState.DiallingCancelled;

        case AisHandsFreeProfileState.Ignore:
          return HandsFreeProfileState.Ignore;

        case AisHandsFreeProfileState.CallHold:
          return HandsFreeProfileState.CallHold;

        case AisHandsFreeProfileState.DiallingNotPossible:
          return HandsFreeProfileState.DiallingNotPossible;

        default:
          return HandsFreeProfileState.Unknown;
      }
    }

    /// <summary>
    /// Hands the protocol descriptor to StreamDescriptor; no field conversion happens in this
    /// method.
    /// </summary>
    public static IStreamDescriptor ToStreamDescriptor(this IAisDescriptor descriptor)
    {
      return new StreamDescriptor(descriptor);
    }

    /// <summary>
    /// A null argument is rejected by the StreamStateDescriptor constructor's guard rather than
    /// here.
    /// </summary>
    public static IStreamStateDescriptor ToStreamStateDescriptor(this IAisStateDescriptor sateDescriptor)
    {
      return new StreamStateDescriptor(sateDescriptor);
    }
  }

  /// <summary>
  /// Read-only view over a protocol state descriptor. Nothing is cached: each property reads the
  /// wrapped descriptor and converts the value again, so results track whatever that object
  /// currently holds.
  /// </summary>
  public sealed class StreamStateDescriptor : IStreamStateDescriptor
  {
    private readonly IAisStateDescriptor _descriptor;

    public StreamStateDescriptor(IAisStateDescriptor descriptor)
    {
      _descriptor = Guard.ArgumentNotNull(descriptor, "descriptor");
    }

    /// <summary>
    /// The protocol Id is returned unchanged.
    /// </summary>
    public byte Identifier
    {
      get { return _descriptor.Id; }
    }

    public StreamState State
    {
      // Protocol states without a model equivalent come back as StreamState.Unknown, so callers
      // must not treat this value as Available.
      get { return _descriptor.State.ToStreamState(); }
    }

    public HandsFreeProfileState HandsFreeProfileState
    {
      get { return _descriptor.HandsFreeProfileState.ToHandsFreeProfileState(); }
    }

    public override string ToString()
    {
      // InvariantCulture keeps the output the same on every device locale, for example "[id: 3,
      // state: Active, hfp: RingingIn]".
      return String.Format(CultureInfo.InvariantCulture, "[id: {0}, state: {1}, hfp: {2}]",
        Identifier, State, HandsFreeProfileState);
    }
  }
}
