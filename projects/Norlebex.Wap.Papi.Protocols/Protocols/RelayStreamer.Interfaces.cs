/*
 * Defines every role of the RelayStreamer protocol. A master sends a request with
 * IRelayStreamerMaster and gets back an IPendingScalarRequest typed to the matching response. The
 * slave side receives that request through IRelayStreamerSlaveCallbacks and answers with the
 * same-stem Send...Rsp method on IRelayStreamerSlave. KeysAction is the only message sent without
 * a request, from slave to master, and it reaches the master through
 * IRelayStreamerMasterCallbacks. IRelayStreamerMessageHandler lists one TryHandle method per
 * message of all three kinds in a single interface.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Seventeen response senders, one per request, plus one indication. Every response except
  /// GetApiVersion takes a RelayStreamer.Result next to the sequenceId.
  /// </summary>
  public interface IRelayStreamerSlave : IProtocolCtrl
  {
    void SendIsNeckloopPluggedRsp(UInt16 sequenceId, RelayStreamer.Result status, bool plugged);
    void SendIsRcFunctionEnabledRsp(UInt16 sequenceId, RelayStreamer.Result status, bool enabled);
    /// <summary>
    /// Returns a RelayStreamer.Guid, whereas SendGetFittingBlobRsp returns the Blob itself. Neither
    /// request carries arguments on the master side.
    /// </summary>
    void SendGetFittingBlobInfoRsp(UInt16 sequenceId, RelayStreamer.Result status, RelayStreamer.Guid info);
    void SendGetFittingBlobRsp(UInt16 sequenceId, RelayStreamer.Result status, RelayStreamer.Blob blob);
    void SendStartPairingModeRsp(UInt16 sequenceId, RelayStreamer.Result status);
    void SendIsInPairingModeRsp(UInt16 sequenceId, RelayStreamer.Result status, bool pairingActive);
    /// <summary>
    /// The Int32 answers the ConfigElement named in the ConfigGet request. String-valued settings
    /// use the separate ConfigGetString pair and its byte[] value.
    /// </summary>
    void SendConfigGetRsp(UInt16 sequenceId, RelayStreamer.Result status, Int32 configValue);
    void SendConfigSetRsp(UInt16 sequenceId, RelayStreamer.Result status);
    void SendConfigSaveRsp(UInt16 sequenceId, RelayStreamer.Result status);
    void SendKeysLockRsp(UInt16 sequenceId, RelayStreamer.Result status);
    void SendKeysUnlockRsp(UInt16 sequenceId, RelayStreamer.Result status);
    /// <summary>
    /// Carries no Result, only the three version bytes, so this reply has no way to report a
    /// failure status.
    /// </summary>
    void SendGetApiVersionRsp(UInt16 sequenceId, byte major, byte minor, byte patch);
    void SendRebootDeviceRsp(UInt16 sequenceId, RelayStreamer.Result status);
    /// <summary>
    /// Raw bytes, not a string, so any text encoding is left to the two ends.
    /// </summary>
    void SendConfigGetStringRsp(UInt16 sequenceId, RelayStreamer.Result status, byte[] configValue);
    void SendConfigSetStringRsp(UInt16 sequenceId, RelayStreamer.Result status);
    void SendIsConfigChangeableRsp(UInt16 sequenceId, RelayStreamer.Result status, bool isChangeable);
    void SendIsKeysLockedRsp(UInt16 sequenceId, RelayStreamer.Result status, bool locked);

    /// <summary>
    /// The only message the slave sends unprompted. It has no sequenceId because nothing on the
    /// master side waits for it.
    /// </summary>
    void SendKeysActionInd(RelayStreamer.KeyAction keyAction);
  }

  /// <summary>
  /// The handler receives the slave as sender and replies through it, using the Send...Rsp method
  /// that matches the request.
  /// </summary>
  public interface IRelayStreamerSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void IsNeckloopPluggedReq(IRelayStreamerSlave sender, RelayStreamer.IsNeckloopPluggedReq msg);
    void IsRcFunctionEnabledReq(IRelayStreamerSlave sender, RelayStreamer.IsRcFunctionEnabledReq msg);
    void GetFittingBlobInfoReq(IRelayStreamerSlave sender, RelayStreamer.GetFittingBlobInfoReq msg);
    void GetFittingBlobReq(IRelayStreamerSlave sender, RelayStreamer.GetFittingBlobReq msg);
    void StartPairingModeReq(IRelayStreamerSlave sender, RelayStreamer.StartPairingModeReq msg);
    void IsInPairingModeReq(IRelayStreamerSlave sender, RelayStreamer.IsInPairingModeReq msg);
    void ConfigGetReq(IRelayStreamerSlave sender, RelayStreamer.ConfigGetReq msg);
    void ConfigSetReq(IRelayStreamerSlave sender, RelayStreamer.ConfigSetReq msg);
    void ConfigSaveReq(IRelayStreamerSlave sender, RelayStreamer.ConfigSaveReq msg);
    void KeysLockReq(IRelayStreamerSlave sender, RelayStreamer.KeysLockReq msg);
    void KeysUnlockReq(IRelayStreamerSlave sender, RelayStreamer.KeysUnlockReq msg);
    void GetApiVersionReq(IRelayStreamerSlave sender, RelayStreamer.GetApiVersionReq msg);
    void RebootDeviceReq(IRelayStreamerSlave sender, RelayStreamer.RebootDeviceReq msg);
    void ConfigGetStringReq(IRelayStreamerSlave sender, RelayStreamer.ConfigGetStringReq msg);
    void ConfigSetStringReq(IRelayStreamerSlave sender, RelayStreamer.ConfigSetStringReq msg);
    void IsConfigChangeableReq(IRelayStreamerSlave sender, RelayStreamer.IsConfigChangeableReq msg);
    void IsKeysLockedReq(IRelayStreamerSlave sender, RelayStreamer.IsKeysLockedReq msg);
  }


  /// <summary>
  /// Each Send...Req takes the timeout as its first argument and returns an IPendingScalarRequest
  /// typed to the matching response. Replies therefore come back through that object, and no
  /// response callbacks exist on the master side.
  /// </summary>
  public interface IRelayStreamerMaster : IProtocolCtrl
  {
    IPendingScalarRequest<RelayStreamer.IsNeckloopPluggedRsp> SendIsNeckloopPluggedReq(int timeout);
    IPendingScalarRequest<RelayStreamer.IsRcFunctionEnabledRsp> SendIsRcFunctionEnabledReq(int timeout);
    IPendingScalarRequest<RelayStreamer.GetFittingBlobInfoRsp> SendGetFittingBlobInfoReq(int timeout);
    IPendingScalarRequest<RelayStreamer.GetFittingBlobRsp> SendGetFittingBlobReq(int timeout);
    IPendingScalarRequest<RelayStreamer.StartPairingModeRsp> SendStartPairingModeReq(int timeout);
    IPendingScalarRequest<RelayStreamer.IsInPairingModeRsp> SendIsInPairingModeReq(int timeout);
    /// <summary>
    /// Reads one numeric setting selected by ConfigElement. The value comes back in ConfigGetRsp.
    /// </summary>
    IPendingScalarRequest<RelayStreamer.ConfigGetRsp> SendConfigGetReq(int timeout, RelayStreamer.ConfigElement element);
    /// <summary>
    /// Writes one numeric setting. Saving is a separate ConfigSave request, and RebootDevice takes
    /// its own saveConfig flag.
    /// </summary>
    IPendingScalarRequest<RelayStreamer.ConfigSetRsp> SendConfigSetReq(int timeout, RelayStreamer.ConfigElement element, Int32 configValue);
    IPendingScalarRequest<RelayStreamer.ConfigSaveRsp> SendConfigSaveReq(int timeout);
    IPendingScalarRequest<RelayStreamer.KeysLockRsp> SendKeysLockReq(int timeout);
    IPendingScalarRequest<RelayStreamer.KeysUnlockRsp> SendKeysUnlockReq(int timeout);
    IPendingScalarRequest<RelayStreamer.GetApiVersionRsp> SendGetApiVersionReq(int timeout);
    /// <summary>
    /// The saveConfig flag travels inside the reboot request itself.
    /// </summary>
    IPendingScalarRequest<RelayStreamer.RebootDeviceRsp> SendRebootDeviceReq(int timeout, bool saveConfig);
    IPendingScalarRequest<RelayStreamer.ConfigGetStringRsp> SendConfigGetStringReq(int timeout, RelayStreamer.ConfigStringElement element);
    /// <summary>
    /// Uses ConfigStringElement, a different key type from ConfigElement, so string and numeric
    /// settings are addressed separately.
    /// </summary>
    IPendingScalarRequest<RelayStreamer.ConfigSetStringRsp> SendConfigSetStringReq(int timeout, RelayStreamer.ConfigStringElement element, byte[] configValue);
    IPendingScalarRequest<RelayStreamer.IsConfigChangeableRsp> SendIsConfigChangeableReq(int timeout);
    IPendingScalarRequest<RelayStreamer.IsKeysLockedRsp> SendIsKeysLockedReq(int timeout);
  }

  /// <summary>
  /// Holds only KeysActionInd, since responses are delivered through the pending request objects.
  /// </summary>
  public interface IRelayStreamerMasterCallbacks : IProtocolCtrlCallbacks
  {
    void KeysActionInd(IRelayStreamerMaster sender, RelayStreamer.KeysActionInd msg);
  }

  /// <summary>
  /// Has 17 request, 17 response and 1 indication entries, so one object can deal with traffic in
  /// either direction. Each method returns a bool.
  /// </summary>
  public interface IRelayStreamerMessageHandler
  {
    // requests
    bool TryHandleIsNeckloopPluggedReq(RelayStreamer.IsNeckloopPluggedReq msg);
    bool TryHandleIsRcFunctionEnabledReq(RelayStreamer.IsRcFunctionEnabledReq msg);
    bool TryHandleGetFittingBlobInfoReq(RelayStreamer.GetFittingBlobInfoReq msg);
    bool TryHandleGetFittingBlobReq(RelayStreamer.GetFittingBlobReq msg);
    bool TryHandleStartPairingModeReq(RelayStreamer.StartPairingModeReq msg);
    bool TryHandleIsInPairingModeReq(RelayStreamer.IsInPairingModeReq msg);
    bool TryHandleConfigGetReq(RelayStreamer.ConfigGetReq msg);
    bool TryHandleConfigSetReq(RelayStreamer.ConfigSetReq msg);
    bool TryHandleConfigSaveReq(RelayStreamer.ConfigSaveReq msg);
    bool TryHandleKeysLockReq(RelayStreamer.KeysLockReq msg);
    bool TryHandleKeysUnlockReq(RelayStreamer.KeysUnlockReq msg);
    bool TryHandleGetApiVersionReq(RelayStreamer.GetApiVersionReq msg);
    bool TryHandleRebootDeviceReq(RelayStreamer.RebootDeviceReq msg);
    bool TryHandleConfigGetStringReq(RelayStreamer.ConfigGetStringReq msg);
    bool TryHandleConfigSetStringReq(RelayStreamer.ConfigSetStringReq msg);
    bool TryHandleIsConfigChangeableReq(RelayStreamer.IsConfigChangeableReq msg);
    bool TryHandleIsKeysLockedReq(RelayStreamer.IsKeysLockedReq msg);

    // responses
    bool TryHandleIsNeckloopPluggedRsp(RelayStreamer.IsNeckloopPluggedRsp msg);
    bool TryHandleIsRcFunctionEnabledRsp(RelayStreamer.IsRcFunctionEnabledRsp msg);
    bool TryHandleGetFittingBlobInfoRsp(RelayStreamer.GetFittingBlobInfoRsp msg);
    bool TryHandleGetFittingBlobRsp(RelayStreamer.GetFittingBlobRsp msg);
    bool TryHandleStartPairingModeRsp(RelayStreamer.StartPairingModeRsp msg);
    bool TryHandleIsInPairingModeRsp(RelayStreamer.IsInPairingModeRsp msg);
    bool TryHandleConfigGetRsp(RelayStreamer.ConfigGetRsp msg);
    bool TryHandleConfigSetRsp(RelayStreamer.ConfigSetRsp msg);
    bool TryHandleConfigSaveRsp(RelayStreamer.ConfigSaveRsp msg);
    bool TryHandleKeysLockRsp(RelayStreamer.KeysLockRsp msg);
    bool TryHandleKeysUnlockRsp(RelayStreamer.KeysUnlockRsp msg);
    bool TryHandleGetApiVersionRsp(RelayStreamer.GetApiVersionRsp msg);
    bool TryHandleRebootDeviceRsp(RelayStreamer.RebootDeviceRsp msg);
    bool TryHandleConfigGetStringRsp(RelayStreamer.ConfigGetStringRsp msg);
    bool TryHandleConfigSetStringRsp(RelayStreamer.ConfigSetStringRsp msg);
    bool TryHandleIsConfigChangeableRsp(RelayStreamer.IsConfigChangeableRsp msg);
    bool TryHandleIsKeysLockedRsp(RelayStreamer.IsKeysLockedRsp msg);

    // indications
    bool TryHandleKeysActionInd(RelayStreamer.KeysActionInd msg);
  }
}
