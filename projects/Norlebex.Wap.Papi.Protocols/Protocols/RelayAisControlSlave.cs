/*
 * Implements the responding side of the relay AIS control protocol. Requests decoded through
 * HandleMessage reach the TryHandle…Req methods, which pass each one to every registered callback.
 * A reply is sent by calling the matching Send…Rsp method with the sequence id of the request it
 * answers. Indications are sent unsolicited with a fresh id from _idGenerator. Responses and
 * indications arriving here return false, and no request is ever awaited, so
 * CancelPendingResponses has nothing to do.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Slave direction of PtclTypes.RelayAisControl. It keeps no per-request state; pairing a reply
  /// with its request is left to the caller through sequenceId.
  /// </summary>
  public class RelayAisControlSlave :
      ProtocolCtrlBase
    , IRelayAisControlSlave
    , IRelayAisControlMessageHandler
  {
    /// <summary>
    /// Receivers of incoming requests, locked when changed. A callback added twice gets each
    /// request twice.
    /// </summary>
    private readonly List<IRelayAisControlSlaveCallbacks> _callbacksPool = new List<IRelayAisControlSlaveCallbacks>();
    
    public RelayAisControlSlave(Norlebex.Wap.Papi.LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayAisControlSlaveCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayAisControl, PtclDirection.Slave)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }
    
    /// <summary>
    /// sequenceId is not generated here. It must be the id of the request being answered, because
    /// the master completes its pending entry by matching on it.
    /// </summary>
    public void SendGetAllAisRsp(ushort sequenceId, RelayAisControl.Result status, RelayAisControl.AisList aisSources)
    {
      AssertIsRunning();
      
      RelayAisControl.SendGetAllAisRsp(this, sequenceId, status, aisSources);
    }
    
    /// <summary>
    /// name is raw bytes handed straight to the encoder; no text encoding is applied here.
    /// </summary>
    public void SendGetAisNameRsp(ushort sequenceId, RelayAisControl.Result status, byte[] name)
    {
      AssertIsRunning();
      
      RelayAisControl.SendGetAisNameRsp(this, sequenceId, status, name);
    }
    
    public void SendGetAisSourceRsp(ushort sequenceId, RelayAisControl.Result status, RelayAisControl.Source aisSource)
    {
      AssertIsRunning();
      
      RelayAisControl.SendGetAisSourceRsp(this, sequenceId, status, aisSource);
    }
    
    public void SendAisSourceActivateRsp(ushort sequenceId, RelayAisControl.Result status)
    {
      AssertIsRunning();
      
      RelayAisControl.SendAisSourceActivateRsp(this, sequenceId, status);
    }
    
    public void SendAisSourceDeactivateRsp(ushort sequenceId, RelayAisControl.Result status)
    {
      AssertIsRunning();
      
      RelayAisControl.SendAisSourceDeactivateRsp(this, sequenceId, status);
    }
    
    /// <summary>
    /// Status uses PhoneCallActionResult rather than the Result type used by the other responses.
    /// </summary>
    public void SendPhoneCallActionRsp(ushort sequenceId, RelayAisControl.PhoneCallActionResult status)
    {
      AssertIsRunning();
      
      RelayAisControl.SendPhoneCallActionRsp(this, sequenceId, status);
    }
    
    public void SendAisVolumeUpRsp(ushort sequenceId, RelayAisControl.Result status)
    {
      AssertIsRunning();
      
      RelayAisControl.SendAisVolumeUpRsp(this, sequenceId, status);
    }
    
    public void SendAisVolumeDownRsp(ushort sequenceId, RelayAisControl.Result status)
    {
      AssertIsRunning();
      
      RelayAisControl.SendAisVolumeDownRsp(this, sequenceId, status);
    }
    
    public void SendIsStreamingEnabledRsp(ushort sequenceId, RelayAisControl.Result status, bool enabled)
    {
      AssertIsRunning();
      
      RelayAisControl.SendIsStreamingEnabledRsp(this, sequenceId, status, enabled);
    }
    
    public void SendAisChangeInd(byte aisSourceId, RelayAisControl.ChangeReason changeReason)
    {
      AssertIsRunning();
      // An indication answers no request, so it takes a new id from _idGenerator instead of
      // echoing one.
      var sequenceId = _idGenerator.Next();
      
      RelayAisControl.SendAisChangeInd(this, sequenceId, aisSourceId, changeReason);
    }
    
    public void SendAisStateChangeInd(byte aisSourceId, RelayAisControl.SourceState newSourceState, RelayAisControl.HfpState newHfpState)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      RelayAisControl.SendAisStateChangeInd(this, sequenceId, aisSourceId, newSourceState, newHfpState);
    }
    
    /// <summary>
    /// Takes the same arguments as SendAisStateChangeInd but sends a BTMaxDeviceInd message.
    /// </summary>
    public void SendBTMaxDeviceInd(byte aisSourceId, RelayAisControl.SourceState newSourceState, RelayAisControl.HfpState newHfpState)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      RelayAisControl.SendBTMaxDeviceInd(this, sequenceId, aisSourceId, newSourceState, newHfpState);
    }
    
    public void SendStreamingEnabledInd(bool enabled)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      RelayAisControl.SendStreamingEnabledInd(this, sequenceId, enabled);
    }
    
    public override void HandleMessage(Norlebex.Wap.Papi.LinkLayer.IStreamReader msg)
    {
      // Same guard as the master: with LinkId below 1 the frame is logged and dropped, so no
      // callback sees the request.
      if (LinkId < 1)
      {
        _log.Info("Spurious message (RelayAisControl)", null);
        return;
      }
      RelayAisControl.HandleMessage(this, msg, _log);
    }
    
    /// <summary>
    /// Empty because the slave never awaits a response.
    /// </summary>
    public override void CancelPendingResponses(Exception reason)
    {
    }
    
    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock(_callbacksPool)
      {
        // Refuses objects that do not implement IRelayAisControlSlaveCallbacks with an
        // ArgumentException from SafeCast.
        _callbacksPool.Add(SafeCast<IRelayAisControlSlaveCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock(_callbacksPool)
      {
        // Removes only the first matching entry; a wrong type still throws from SafeCast.
        _callbacksPool.Remove(SafeCast<IRelayAisControlSlaveCallbacks>(callbacks));
      }
    }

    public override void TearDown(int timeout)
    {
      lock(_callbacksPool)
      {
        // Cleared before base.TearDown, so requests decoded after this reach no callback.
        _callbacksPool.Clear();
      }
      base.TearDown(timeout);
    }

    bool IRelayAisControlMessageHandler.TryHandleGetAllAisReq(RelayAisControl.GetAllAisReq msg)
    {
      // Every callback in the array from ToArrayLocked receives the request. True is returned even
      // when the pool is empty, in which case no callback sees it.
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.GetAllAisReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisNameReq(RelayAisControl.GetAisNameReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.GetAisNameReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisSourceReq(RelayAisControl.GetAisSourceReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.GetAisSourceReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceActivateReq(RelayAisControl.AisSourceActivateReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisSourceActivateReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceDeactivateReq(RelayAisControl.AisSourceDeactivateReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisSourceDeactivateReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandlePhoneCallActionReq(RelayAisControl.PhoneCallActionReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.PhoneCallActionReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeUpReq(RelayAisControl.AisVolumeUpReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisVolumeUpReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeDownReq(RelayAisControl.AisVolumeDownReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisVolumeDownReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleIsStreamingEnabledReq(RelayAisControl.IsStreamingEnabledReq msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.IsStreamingEnabledReq(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAllAisRsp(RelayAisControl.GetAllAisRsp msg)
    {
      // Responses are never awaited by the slave, so each one is reported as not handled.
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisNameRsp(RelayAisControl.GetAisNameRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisSourceRsp(RelayAisControl.GetAisSourceRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceActivateRsp(RelayAisControl.AisSourceActivateRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceDeactivateRsp(RelayAisControl.AisSourceDeactivateRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandlePhoneCallActionRsp(RelayAisControl.PhoneCallActionRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeUpRsp(RelayAisControl.AisVolumeUpRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeDownRsp(RelayAisControl.AisVolumeDownRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleIsStreamingEnabledRsp(RelayAisControl.IsStreamingEnabledRsp msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisChangeInd(RelayAisControl.AisChangeInd msg)
    {
      // Indications are handled only by the master class; here they return false.
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisStateChangeInd(RelayAisControl.AisStateChangeInd msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleBTMaxDeviceInd(RelayAisControl.BTMaxDeviceInd msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleStreamingEnabledInd(RelayAisControl.StreamingEnabledInd msg)
    {
      return false;
    }
    
    /// <summary>
    /// Same check as the master's SafeCast. Used by Register and Unregister to accept only slave
    /// callbacks.
    /// </summary>
    private static T SafeCast<T>(object value) where T : class
    {
      Guard.ArgumentNotNull(value, "value");
      var result = value as T;
      if (result == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
      return result;
    }
  }
}
