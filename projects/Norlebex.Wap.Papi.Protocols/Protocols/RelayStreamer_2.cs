/*
 * Defines every role of the RelayStreamer_2 protocol. A master issues requests through
 * IRelayStreamer_2Master, and each one returns an IPendingScalarRequest typed to its response. The
 * slave receives the request via IRelayStreamer_2SlaveCallbacks and answers with the same-stem
 * Send...Rsp on IRelayStreamer_2Slave. Two messages flow without a request, from slave to master:
 * KeysAction and BatteryChanged, both delivered through IRelayStreamer_2MasterCallbacks.
 * IRelayStreamer_2MessageHandler has one TryHandle method per message of every kind. This message
 * set has no GetApiVersion; that query is available through IRelayVersionMaster.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Seventeen responses, each taking a sequenceId and a RelayStreamer_2.Result, plus two
  /// indications.
  /// </summary>
  public interface IRelayStreamer_2Slave : IProtocolCtrl
  {
    void SendIsNeckloopPluggedRsp(UInt16 sequenceId, RelayStreamer_2.Result status, bool plugged);
    void SendIsRcFunctionEnabledRsp(UInt16 sequenceId, RelayStreamer_2.Result status, bool enabled);
    /// <summary>
    /// Returns a RelayStreamer_2.Guid describing the blob rather than the Blob itself, which
    /// SendGetFittingBlobRsp carries.
    /// </summary>
    void SendGetFittingBlobInfoRsp(UInt16 sequenceId, RelayStreamer_2.Result status, RelayStreamer_2.Guid info);
    void SendGetFittingBlobRsp(UInt16 sequenceId, RelayStreamer_2.Result status, RelayStreamer_2.Blob blob);
    void SendStartPairingModeRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    void SendIsInPairingModeRsp(UInt16 sequenceId, RelayStreamer_2.Result status, bool pairingActive);
    /// <summary>
    /// The Int32 answers the ConfigElement named in the request. String settings go through
    /// SendConfigGetStringRsp.
    /// </summary>
    void SendConfigGetRsp(UInt16 sequenceId, RelayStreamer_2.Result status, Int32 configValue);
    void SendConfigSetRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    void SendConfigSaveRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    void SendKeysLockRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    void SendKeysUnlockRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    /// <summary>
    /// Returns only a status. The request carries the saveConfig flag.
    /// </summary>
    void SendRebootDeviceRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    /// <summary>
    /// Returns the value as raw bytes. Encoding is not handled at this layer.
    /// </summary>
    void SendConfigGetStringRsp(UInt16 sequenceId, RelayStreamer_2.Result status, byte[] configValue);
    void SendConfigSetStringRsp(UInt16 sequenceId, RelayStreamer_2.Result status);
    void SendIsConfigChangeableRsp(UInt16 sequenceId, RelayStreamer_2.Result status, bool isChangeable);
    void SendIsKeysLockedRsp(UInt16 sequenceId, RelayStreamer_2.Result status, bool locked);
    /// <summary>
    /// Carries the same level-and-state pair as SendBatteryChangedInd, so a master can poll with
    /// GetBatteryReq or follow the indication and read the same fields either way.
    /// </summary>
    void SendGetBatteryRsp(UInt16 sequenceId, RelayStreamer_2.Result status, byte batteryLevel, RelayStreamer_2.BatteryState batteryState);

    /// <summary>
    /// Unprompted, with no sequenceId, because nothing on the master side waits for it.
    /// </summary>
    void SendKeysActionInd(RelayStreamer_2.KeyAction keyAction);
    /// <summary>
    /// Pushes battery level and state without a request. The master receives it through
    /// IRelayStreamer_2MasterCallbacks.BatteryChangedInd.
    /// </summary>
    void SendBatteryChangedInd(byte batteryLevel, RelayStreamer_2.BatteryState batteryState);
  }

  /// <summary>
  /// Each request callback receives the slave as sender. The reply goes out through that slave's
  /// Send...Rsp method with the same stem.
  /// </summary>
  public interface IRelayStreamer_2SlaveCallbacks : IProtocolCtrlCallbacks
  {
    void IsNeckloopPluggedReq(IRelayStreamer_2Slave sender, RelayStreamer_2.IsNeckloopPluggedReq msg);
    void IsRcFunctionEnabledReq(IRelayStreamer_2Slave sender, RelayStreamer_2.IsRcFunctionEnabledReq msg);
    void GetFittingBlobInfoReq(IRelayStreamer_2Slave sender, RelayStreamer_2.GetFittingBlobInfoReq msg);
    void GetFittingBlobReq(IRelayStreamer_2Slave sender, RelayStreamer_2.GetFittingBlobReq msg);
    void StartPairingModeReq(IRelayStreamer_2Slave sender, RelayStreamer_2.StartPairingModeReq msg);
    void IsInPairingModeReq(IRelayStreamer_2Slave sender, RelayStreamer_2.IsInPairingModeReq msg);
    void ConfigGetReq(IRelayStreamer_2Slave sender, RelayStreamer_2.ConfigGetReq msg);
    void ConfigSetReq(IRelayStreamer_2Slave sender, RelayStreamer_2.ConfigSetReq msg);
    void ConfigSaveReq(IRelayStreamer_2Slave sender, RelayStreamer_2.ConfigSaveReq msg);
    void KeysLockReq(IRelayStreamer_2Slave sender, RelayStreamer_2.KeysLockReq msg);
    void KeysUnlockReq(IRelayStreamer_2Slave sender, RelayStreamer_2.KeysUnlockReq msg);
    void RebootDeviceReq(IRelayStreamer_2Slave sender, RelayStreamer_2.RebootDeviceReq msg);
    void ConfigGetStringReq(IRelayStreamer_2Slave sender, RelayStreamer_2.ConfigGetStringReq msg);
    void ConfigSetStringReq(IRelayStreamer_2Slave sender, RelayStreamer_2.ConfigSetStringReq msg);
    void IsConfigChangeableReq(IRelayStreamer_2Slave sender, RelayStreamer_2.IsConfigChangeableReq msg);
    void IsKeysLockedReq(IRelayStreamer_2Slave sender, RelayStreamer_2.IsKeysLockedReq msg);
    void GetBatteryReq(IRelayStreamer_2Slave sender, RelayStreamer_2.GetBatteryReq msg);
  }


  /// <summary>
  /// Every request takes the timeout first. It returns an IPendingScalarRequest typed to the
  /// matching response instead of raising a response callback.
  /// </summary>
  public interface IRelayStreamer_2Master : IProtocolCtrl
  {
    IPendingScalarRequest<RelayStreamer_2.IsNeckloopPluggedRsp> SendIsNeckloopPluggedReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.IsRcFunctionEnabledRsp> SendIsRcFunctionEnabledReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.GetFittingBlobInfoRsp> SendGetFittingBlobInfoReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.GetFittingBlobRsp> SendGetFittingBlobReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.StartPairingModeRsp> SendStartPairingModeReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.IsInPairingModeRsp> SendIsInPairingModeReq(int timeout);
    /// <summary>
    /// Reads one numeric setting chosen by ConfigElement.
    /// </summary>
    IPendingScalarRequest<RelayStreamer_2.ConfigGetRsp> SendConfigGetReq(int timeout, RelayStreamer_2.ConfigElement element);
    /// <summary>
    /// Writes one numeric setting. Saving is requested separately through SendConfigSaveReq, or
    /// through RebootDevice's saveConfig flag.
    /// </summary>
    IPendingScalarRequest<RelayStreamer_2.ConfigSetRsp> SendConfigSetReq(int timeout, RelayStreamer_2.ConfigElement element, Int32 configValue);
    IPendingScalarRequest<RelayStreamer_2.ConfigSaveRsp> SendConfigSaveReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.KeysLockRsp> SendKeysLockReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.KeysUnlockRsp> SendKeysUnlockReq(int timeout);
    /// <summary>
    /// The saveConfig flag is part of the reboot request.
    /// </summary>
    IPendingScalarRequest<RelayStreamer_2.RebootDeviceRsp> SendRebootDeviceReq(int timeout, bool saveConfig);
    IPendingScalarRequest<RelayStreamer_2.ConfigGetStringRsp> SendConfigGetStringReq(int timeout, RelayStreamer_2.ConfigStringElement element);
    /// <summary>
    /// Uses ConfigStringElement keys and a byte[] value, separate from the numeric ConfigElement
    /// path.
    /// </summary>
    IPendingScalarRequest<RelayStreamer_2.ConfigSetStringRsp> SendConfigSetStringReq(int timeout, RelayStreamer_2.ConfigStringElement element, byte[] configValue);
    IPendingScalarRequest<RelayStreamer_2.IsConfigChangeableRsp> SendIsConfigChangeableReq(int timeout);
    IPendingScalarRequest<RelayStreamer_2.IsKeysLockedRsp> SendIsKeysLockedReq(int timeout);
    /// <summary>
    /// Polling counterpart of BatteryChangedInd. It takes no arguments besides the timeout.
    /// </summary>
    IPendingScalarRequest<RelayStreamer_2.GetBatteryRsp> SendGetBatteryReq(int timeout);
  }

  /// <summary>
  /// Only the two indications arrive here. Responses are delivered through the pending request
  /// objects.
  /// </summary>
  public interface IRelayStreamer_2MasterCallbacks : IProtocolCtrlCallbacks
  {
    void KeysActionInd(IRelayStreamer_2Master sender, RelayStreamer_2.KeysActionInd msg);
    void BatteryChangedInd(IRelayStreamer_2Master sender, RelayStreamer_2.BatteryChangedInd msg);
  }

  /// <summary>
  /// Has 17 request, 17 response and 2 indication entries in one interface, so a single object can
  /// cover both directions. Each returns a bool.
  /// </summary>
  public interface IRelayStreamer_2MessageHandler
  {
    // requests
    bool TryHandleIsNeckloopPluggedReq(RelayStreamer_2.IsNeckloopPluggedReq msg);
    bool TryHandleIsRcFunctionEnabledReq(RelayStreamer_2.IsRcFunctionEnabledReq msg);
    bool TryHandleGetFittingBlobInfoReq(RelayStreamer_2.GetFittingBlobInfoReq msg);
    bool TryHandleGetFittingBlobReq(RelayStreamer_2.GetFittingBlobReq msg);
    bool TryHandleStartPairingModeReq(RelayStreamer_2.StartPairingModeReq msg);
    bool TryHandleIsInPairingModeReq(RelayStreamer_2.IsInPairingModeReq msg);
    bool TryHandleConfigGetReq(RelayStreamer_2.ConfigGetReq msg);
    bool TryHandleConfigSetReq(RelayStreamer_2.ConfigSetReq msg);
    bool TryHandleConfigSaveReq(RelayStreamer_2.ConfigSaveReq msg);
    bool TryHandleKeysLockReq(RelayStreamer_2.KeysLockReq msg);
    bool TryHandleKeysUnlockReq(RelayStreamer_2.KeysUnlockReq msg);
    bool TryHandleRebootDeviceReq(RelayStreamer_2.RebootDeviceReq msg);
    bool TryHandleConfigGetStringReq(RelayStreamer_2.ConfigGetStringReq msg);
    bool TryHandleConfigSetStringReq(RelayStreamer_2.ConfigSetStringReq msg);
    bool TryHandleIsConfigChangeableReq(RelayStreamer_2.IsConfigChangeableReq msg);
    bool TryHandleIsKeysLockedReq(RelayStreamer_2.IsKeysLockedReq msg);
    /// <summary>
    /// The request entry for the battery query.
    /// </summary>
    bool TryHandleGetBatteryReq(RelayStreamer_2.GetBatteryReq msg);

    // responses
    bool TryHandleIsNeckloopPluggedRsp(RelayStreamer_2.IsNeckloopPluggedRsp msg);
    bool TryHandleIsRcFunctionEnabledRsp(RelayStreamer_2.IsRcFunctionEnabledRsp msg);
    bool TryHandleGetFittingBlobInfoRsp(RelayStreamer_2.GetFittingBlobInfoRsp msg);
    bool TryHandleGetFittingBlobRsp(RelayStreamer_2.GetFittingBlobRsp msg);
    bool TryHandleStartPairingModeRsp(RelayStreamer_2.StartPairingModeRsp msg);
    bool TryHandleIsInPairingModeRsp(RelayStreamer_2.IsInPairingModeRsp msg);
    bool TryHandleConfigGetRsp(RelayStreamer_2.ConfigGetRsp msg);
    bool TryHandleConfigSetRsp(RelayStreamer_2.ConfigSetRsp msg);
    bool TryHandleConfigSaveRsp(RelayStreamer_2.ConfigSaveRsp msg);
    bool TryHandleKeysLockRsp(RelayStreamer_2.KeysLockRsp msg);
    bool TryHandleKeysUnlockRsp(RelayStreamer_2.KeysUnlockRsp msg);
    bool TryHandleRebootDeviceRsp(RelayStreamer_2.RebootDeviceRsp msg);
    bool TryHandleConfigGetStringRsp(RelayStreamer_2.ConfigGetStringRsp msg);
    bool TryHandleConfigSetStringRsp(RelayStreamer_2.ConfigSetStringRsp msg);
    bool TryHandleIsConfigChangeableRsp(RelayStreamer_2.IsConfigChangeableRsp msg);
    bool TryHandleIsKeysLockedRsp(RelayStreamer_2.IsKeysLockedRsp msg);
    /// <summary>
    /// Response entry for the battery query. Its payload matches BatteryChangedInd.
    /// </summary>
    bool TryHandleGetBatteryRsp(RelayStreamer_2.GetBatteryRsp msg);

    // indications
    bool TryHandleKeysActionInd(RelayStreamer_2.KeysActionInd msg);
    /// <summary>
    /// Second indication entry, alongside TryHandleKeysActionInd.
    /// </summary>
    bool TryHandleBatteryChangedInd(RelayStreamer_2.BatteryChangedInd msg);
  }
}
