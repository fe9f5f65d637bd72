/*
 * Exposes an IRelayAisControlMaster protocol through the stream control, query and notification
 * relay interfaces. Each command or query checks the connection, forwards the call to the protocol
 * and rethrows any WapLinkPlusException as a RelayException; query results are mapped to stream
 * descriptors. When the base class swaps the protocol, handlers are detached from the old protocol
 * first, attached to the new one afterwards, and the streaming-enabled flag is queried again. That
 * flag is kept current by the StreamingEnabled and StreamingDisabled events and is combined with
 * the base connection state, so the relay counts as connected only while streaming is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Norlebex.MobileApps.Core;
using Norlebex.MobileApps.Core.Common.Events;
using Norlebex.MobileApps.CommunicationProvider.Accessory.ProtocolProvider;
using Norlebex.MobileApps.CommunicationProvider.Relay;
using Norlebex.MobileApps.CommunicationProvider.Relay.Stream;
using Norlebex.MobileApps.Core.Logging;
using Norlebex.MobileApps.Library.WapLinkPlus;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl;
using Norlebex.MobileApps.Library.WapLinkPlus.Protocols.RelayAisControl.Types;
using Norlebex.MobileApps.Model.Streaming;

namespace Norlebex.MobileApps.CommunicationProvider.Accessory.Relay.Stream
{
  public sealed class StreamRelay : SingleProtocolRelayBase<IRelayAisControlMaster>,
                                    IStreamControlRelay, IStreamNotificationRelay, IStreamQueryRelay
  {
    #region Constructors

    public StreamRelay(IProtocolProvider<IRelayAisControlMaster> protocolProvider)
      : base(protocolProvider)
    {

    }

    #endregion

    #region IStreamControlRelay implementation

    public async Task ActivateStreamAsync(byte streamIdentifier)
    {
      // The connection check sits outside the try, so anything it throws passes through unchanged;
      // only a WapLinkPlusException from the protocol call becomes a RelayException, with the
      // original kept as the inner exception.
      EnsureIsConnected();
      try
      {
        await Protocol.ActivateAisAsync(streamIdentifier);
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    public async Task DeactivateStreamAsync()
    {
      EnsureIsConnected();
      try
      {
        await Protocol.DeactivateAisAsync();
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    public async Task InitiatePhoneCallActionAsync(byte streamIdentifier, PhoneStreamCallAction action)
    {
      // The action is checked before the connection check, so an invalid value is rejected even
      // while disconnected and nothing is sent.
      Guard.ArgumentIsDefined(action, "action");
      EnsureIsConnected();
      try
      {
        await Protocol.InitiatePhoneCallActionAsync(streamIdentifier, action.ToPhoneCallAction());
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    public async Task ChangeVolumeAsync(Model.Common.VolumeDirection volumeDirection)
    {
      EnsureIsConnected();
      try
      {
        await Protocol.ChangeVolumeAsync(volumeDirection);
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    #endregion

    public async Task<IEnumerable<IStreamDescriptor>> GetInfoForAllStreamsAsync()
    {
      EnsureIsConnected();
      try
      {
        var infoForAllAis = await Protocol.GetInfoForAllAisAsync();
        // Select is lazy, so ToStreamDescriptor runs only when the caller enumerates the result,
        // after this method has returned; an exception from the mapping is therefore not caught
        // and wrapped here.
        var streams = infoForAllAis.Select(StreamRelayExtensions.ToStreamDescriptor);
        return streams;
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    public async Task<string> GetStreamNameAsync(byte streamIdentifier)
    {
      EnsureIsConnected();
      try
      {
        var name = await Protocol.GetAisNameAsync(streamIdentifier);
        return name;
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    public async Task<IStreamDescriptor> GetInfoForSingleStreamAsync(byte streamIdentifier)
    {
      EnsureIsConnected();
      try
      {
        // The protocol descriptor is converted inside the try, so only the protocol call's
        // WapLinkPlusException is translated.
        var infoForSingleAis = await Protocol.GetInfoForSingleAisAsync(streamIdentifier);
        var stream = infoForSingleAis.ToStreamDescriptor();
        return stream;
      }
      catch (WapLinkPlusException e)
      {
        throw new RelayException("Error while sending request.", e);
      }
    }

    #region IStreamNotificationRelay implementation

    public event EventHandler<EventArgs<byte>> StreamSourceAdded; 

    public event EventHandler<EventArgs<byte>> StreamSourceRemoved; 

    public event EventHandler<EventArgs<IStreamCapabilitiesDescriptor>> StreamCapabilitiesChanged; 

    public event EventHandler<EventArgs<IStreamStateDescriptor>> StreamStateChanged;

    public event EventHandler MaximumBluetoothDevicesExceeded; 

    public event EventHandler StreamingEnabled;

    public event EventHandler StreamingDisabled; 

    #endregion

    #region Event handling
    
    /// <summary>
    /// Handlers come off the current protocol before it is replaced, so the outgoing protocol can
    /// no longer raise events through this relay.
    /// </summary>
    protected override void OnProtocolUpdating()
    {
      UnregisterForProtocolEvents();
    }

    /// <summary>
    /// Subscribes to the new protocol; RegisterForProtocolEvents does nothing if the new protocol
    /// is null.
    /// </summary>
    protected override void OnProtocolUpdated()
    {
      RegisterForProtocolEvents();
    }

    protected override async Task OnProtocolUpdatedAsync()
    {
      // Reads the streaming state from the new protocol, because the old flag may not match it; a
      // missing protocol or a failed query leaves the flag false.
      _isStreamingEnabled = await IsStreamingEnableAsync();
    }
    
    protected override bool IsProtocolConnected()
    {
      // Example: the base reports the link as connected but streaming is disabled, so this returns
      // false and the relay is treated as disconnected.
      return _isStreamingEnabled && base.IsProtocolConnected();
    }

    private void RegisterForProtocolEvents()
    {
      if (Protocol != null)
      {
        Protocol.AisAdded += OnAisAdded;
        Protocol.AisRemoved += OnAisRemoved;
        Protocol.AisCapabilityChanged += OnAisCapabilityChanged;
        Protocol.AisStateChanged += OnAisStateChanged;
        Protocol.MaximumBluetoothDevicesExceeded += OnMaximumBluetoothDevicesExceeded;
        Protocol.StreamingEnabled += OnStreamingEnabled;
        Protocol.StreamingDisabled += OnStreamingDisabled;
      }
    }

    private void UnregisterForProtocolEvents()
    {
      if (Protocol != null)
      {
        Protocol.AisAdded -= OnAisAdded;
        Protocol.AisRemoved -= OnAisRemoved;
        Protocol.AisCapabilityChanged -= OnAisCapabilityChanged;
        Protocol.AisStateChanged -= OnAisStateChanged;
        Protocol.MaximumBluetoothDevicesExceeded -= OnMaximumBluetoothDevicesExceeded;
        Protocol.StreamingEnabled -= OnStreamingEnabled;
        Protocol.StreamingDisabled -= OnStreamingDisabled;
      }
    }

    /// <summary>
    /// The event is forwarded with this relay as sender, so subscribers never see the protocol
    /// object.
    /// </summary>
    private void OnAisAdded(object sender, EventArgs<byte> e)
    {
      StreamSourceAdded.Notify(this, e);
    }

    private void OnAisRemoved(object sender, EventArgs<byte> e)
    {
      StreamSourceRemoved.Notify(this, e);
    }

    /// <summary>
    /// The protocol event carries only the stream identifier, so the full descriptor is queried
    /// again to obtain its capabilities.
    /// </summary>
    private async void OnAisCapabilityChanged(object sender, EventArgs<byte> e)
    {
      try
      {
        var description = await GetInfoForSingleStreamAsync(e.Data);
        // Identifier is read through the IStreamStateDescriptor view of the returned descriptor,
        // and is paired with its Capabilities.
        var capabilitiesDescriptor = new StreamCapabilitiesDescriptor(((IStreamStateDescriptor)description).Identifier, description.Capabilities);
        StreamCapabilitiesChanged.Notify(this, new EventArgs<IStreamCapabilitiesDescriptor>(capabilitiesDescriptor));
      }
      catch (RelayException)
      {
        // Ignoring this event
        LogService.Log(this, LogSeverity.Warning, "Querying for new Capabilities failed, ignoring AisCapabilityChanged event.");
      }
    }

    /// <summary>
    /// Each protocol state descriptor is converted to a stream state descriptor before it is
    /// raised.
    /// </summary>
    private void OnAisStateChanged(object sender, EventArgs<IAisStateDescriptor> e)
    {
      StreamStateChanged.Notify(this, new EventArgs<IStreamStateDescriptor>(e.Data.ToStreamStateDescriptor()));
    }

    private void OnMaximumBluetoothDevicesExceeded(object sender, System.EventArgs e)
    {
      MaximumBluetoothDevicesExceeded.Notify(this, e);
    }

    private void OnStreamingEnabled(object sender, System.EventArgs e)
    {
      // The flag is set before UpdateProtocolStatus, so the recomputed status, which goes through
      // IsProtocolConnected, already sees streaming as enabled; subscribers are notified last.
      _isStreamingEnabled = true;
      UpdateProtocolStatus();
      StreamingEnabled.Notify(this, e);
    }

    private void OnStreamingDisabled(object sender, System.EventArgs e)
    {
      // Same order as the enabled case: the flag changes first, then the status, then subscribers
      // are notified.
      _isStreamingEnabled = false;
      UpdateProtocolStatus();
      StreamingDisabled.Notify(this, e);
    }

    /// <summary>
    /// Returns false when there is no protocol or when the query throws a WapLinkPlusException,
    /// which is logged as a warning instead of being rethrown.
    /// </summary>
    private async Task<bool> IsStreamingEnableAsync()
    {
      if (Protocol == null)
      {
        return false;
      }

      try
      {
        return await Protocol.IsStreamingEnabledAsync();
      }
      catch (WapLinkPlusException e)
      {
        LogService.Log(this, LogSeverity.Warning, "Protocol exception: {0}", e);
        return false;
      }
    }

    #endregion

    #region Fields

    /// <summary>
    /// False until OnProtocolUpdatedAsync or a StreamingEnabled event sets it, so a fresh relay
    /// reports itself as not connected.
    /// </summary>
    private bool _isStreamingEnabled;

    #endregion
  }
}
