/*
 * Implements the requesting side of the relay AIS control protocol. Each Send…Req method draws a
 * sequence id, registers a pending entry in the queue for its response type and hands that queue
 * the actual send, then returns the pending handle to the caller. Incoming frames enter through
 * HandleMessage, which passes this object as the handler to RelayAisControl.HandleMessage. The
 * TryHandle…Rsp methods complete the pending entry with the matching sequence id, and the
 * TryHandle…Ind methods pass indications to every registered callback. Request messages are not
 * handled on this side.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Master direction of PtclTypes.RelayAisControl. Indications reach the callbacks given to the
  /// constructor plus any added later through RegisterCallbacks.
  /// </summary>
  public class RelayAisControlMaster :
      ProtocolCtrlBase
    , IRelayAisControlMaster
    , IRelayAisControlMessageHandler
  {
    /// <summary>
    /// Receivers of indications, locked whenever it is changed. Being a List it keeps duplicates,
    /// so a callback added twice is called twice per indication.
    /// </summary>
    private readonly List<IRelayAisControlMasterCallbacks> _callbacksPool = new List<IRelayAisControlMasterCallbacks>();
    /// <summary>
    /// Joins GetAllAisRsp fragments per sequence id. GetAllAisRsp is the only response in this
    /// class routed through an accumulator.
    /// </summary>
    private readonly ListMessageAccumulator<RelayAisControl.GetAllAisRsp, RelayAisControl.Source> _accumulatingGetAllAisRsp = new ListMessageAccumulator<RelayAisControl.GetAllAisRsp, RelayAisControl.Source>();
    /// <summary>
    /// One queue per response type, keyed by sequence id. A response can only complete a request
    /// waiting in the queue of its own type.
    /// </summary>
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.GetAllAisRsp>> _awaitingGetAllAisRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.GetAllAisRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.GetAisNameRsp>> _awaitingGetAisNameRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.GetAisNameRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.GetAisSourceRsp>> _awaitingGetAisSourceRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.GetAisSourceRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.AisSourceActivateRsp>> _awaitingAisSourceActivateRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.AisSourceActivateRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.AisSourceDeactivateRsp>> _awaitingAisSourceDeactivateRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.AisSourceDeactivateRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.PhoneCallActionRsp>> _awaitingPhoneCallActionRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.PhoneCallActionRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.AisVolumeUpRsp>> _awaitingAisVolumeUpRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.AisVolumeUpRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.AisVolumeDownRsp>> _awaitingAisVolumeDownRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.AisVolumeDownRsp>>();
    private readonly RequestQueue<PendingScalarRequest<RelayAisControl.IsStreamingEnabledRsp>> _awaitingIsStreamingEnabledRsp = new RequestQueue<PendingScalarRequest<RelayAisControl.IsStreamingEnabledRsp>>();
    
    /// <summary>
    /// Registers with the base as the Master direction and seeds the pool with the value returned
    /// from Guard.ArgumentNotNull.
    /// </summary>
    public RelayAisControlMaster(Norlebex.Wap.Papi.LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IRelayAisControlMasterCallbacks callbacks)
      : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.RelayAisControl, PtclDirection.Master)
    {
      _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
    }
    
    public IPendingScalarRequest<RelayAisControl.GetAllAisRsp> SendGetAllAisReq(int timeout)
    {
      // The running check comes first, so an id is drawn only once the controller has passed it.
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      // The send is wrapped in a delegate and given to Start together with sequenceId and timeout.
      // The queue then holds the entry that TryHandleGetAllAisRsp later completes with the
      // reassembled list.
      return _awaitingGetAllAisRsp.Start(sequenceId, timeout, () => RelayAisControl.SendGetAllAisReq(this, sequenceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.GetAisNameRsp> SendGetAisNameReq(int timeout, byte aisSourceId)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      // aisSourceId is captured by the lambda, so the value passed to this call is the one written
      // into the request.
      return _awaitingGetAisNameRsp.Start(sequenceId, timeout, () => RelayAisControl.SendGetAisNameReq(this, sequenceId, aisSourceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.GetAisSourceRsp> SendGetAisSourceReq(int timeout, byte aisSourceId)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingGetAisSourceRsp.Start(sequenceId, timeout, () => RelayAisControl.SendGetAisSourceReq(this, sequenceId, aisSourceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.AisSourceActivateRsp> SendAisSourceActivateReq(int timeout, byte aisSourceId)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingAisSourceActivateRsp.Start(sequenceId, timeout, () => RelayAisControl.SendAisSourceActivateReq(this, sequenceId, aisSourceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.AisSourceDeactivateRsp> SendAisSourceDeactivateReq(int timeout)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingAisSourceDeactivateRsp.Start(sequenceId, timeout, () => RelayAisControl.SendAisSourceDeactivateReq(this, sequenceId));
    }
    
    /// <summary>
    /// Both the source id and the action type go into the request. The PhoneCallActionRsp reply is
    /// matched on sequenceId like every other response.
    /// </summary>
    public IPendingScalarRequest<RelayAisControl.PhoneCallActionRsp> SendPhoneCallActionReq(int timeout, byte aisSourceId, RelayAisControl.PhoneCallActionType action)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingPhoneCallActionRsp.Start(sequenceId, timeout, () => RelayAisControl.SendPhoneCallActionReq(this, sequenceId, aisSourceId, action));
    }
    
    public IPendingScalarRequest<RelayAisControl.AisVolumeUpRsp> SendAisVolumeUpReq(int timeout)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingAisVolumeUpRsp.Start(sequenceId, timeout, () => RelayAisControl.SendAisVolumeUpReq(this, sequenceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.AisVolumeDownRsp> SendAisVolumeDownReq(int timeout)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingAisVolumeDownRsp.Start(sequenceId, timeout, () => RelayAisControl.SendAisVolumeDownReq(this, sequenceId));
    }
    
    public IPendingScalarRequest<RelayAisControl.IsStreamingEnabledRsp> SendIsStreamingEnabledReq(int timeout)
    {
      AssertIsRunning();
      var sequenceId = _idGenerator.Next();
      
      return _awaitingIsStreamingEnabledRsp.Start(sequenceId, timeout, () => RelayAisControl.SendIsStreamingEnabledReq(this, sequenceId));
    }
    
    public override void HandleMessage(Norlebex.Wap.Papi.LinkLayer.IStreamReader msg)
    {
      // While LinkId is below 1 (for example 0), the frame is only logged and dropped undecoded.
      // No TryHandle method runs, so no pending request completes from it.
      if (LinkId < 1)
      {
        _log.Info("Spurious message (RelayAisControl)", null);
        return;
      }
      // This object is passed as the handler argument, which is how the decoded message reaches
      // the explicit IRelayAisControlMessageHandler methods below.
      RelayAisControl.HandleMessage(this, msg, _log);
    }
    
    public override void CancelPendingResponses(Exception reason)
    {
      // Each of the nine response queues is cancelled with the same reason, so every caller still
      // waiting on a handle receives it.
      _awaitingGetAllAisRsp.Cancel(reason);
      _awaitingGetAisNameRsp.Cancel(reason);
      _awaitingGetAisSourceRsp.Cancel(reason);
      _awaitingAisSourceActivateRsp.Cancel(reason);
      _awaitingAisSourceDeactivateRsp.Cancel(reason);
      _awaitingPhoneCallActionRsp.Cancel(reason);
      _awaitingAisVolumeUpRsp.Cancel(reason);
      _awaitingAisVolumeDownRsp.Cancel(reason);
      _awaitingIsStreamingEnabledRsp.Cancel(reason);
    }
    
    public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock(_callbacksPool)
      {
        // SafeCast refuses any object that does not implement IRelayAisControlMasterCallbacks with
        // an ArgumentException, for example one that implements only the slave callbacks.
        _callbacksPool.Add(SafeCast<IRelayAisControlMasterCallbacks>(callbacks));
      }
    }

    public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
    {
      Guard.ArgumentNotNull(callbacks, "callbacks");
      lock(_callbacksPool)
      {
        // List.Remove drops only the first matching entry, so a callback registered twice needs
        // two calls. An object never registered is ignored, but one of the wrong type still throws
        // from SafeCast.
        _callbacksPool.Remove(SafeCast<IRelayAisControlMasterCallbacks>(callbacks));
      }
    }

    public override void TearDown(int timeout)
    {
      lock(_callbacksPool)
      {
        // Cleared before base.TearDown runs, so any indication decoded after this point reaches no
        // callback.
        _callbacksPool.Clear();
      }
      base.TearDown(timeout);
    }

    bool IRelayAisControlMessageHandler.TryHandleGetAllAisReq(RelayAisControl.GetAllAisReq msg)
    {
      // Requests are not served by the master side, so this reports the message as not handled.
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisNameReq(RelayAisControl.GetAisNameReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisSourceReq(RelayAisControl.GetAisSourceReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceActivateReq(RelayAisControl.AisSourceActivateReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceDeactivateReq(RelayAisControl.AisSourceDeactivateReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandlePhoneCallActionReq(RelayAisControl.PhoneCallActionReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeUpReq(RelayAisControl.AisVolumeUpReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeDownReq(RelayAisControl.AisVolumeDownReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleIsStreamingEnabledReq(RelayAisControl.IsStreamingEnabledReq msg)
    {
      return false;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAllAisRsp(RelayAisControl.GetAllAisRsp msg)
    {
      // AddFragment returns null while more fragments are expected, and the partial message then
      // counts as handled without touching the queue. Once the list is complete it returns the
      // combined response. For example, three fragments with sequenceId 7 produce one message that
      // completes request 7.
      var result = _accumulatingGetAllAisRsp.AddFragment(msg.sequenceId, msg, _log);
      if (result == null) return true;
      msg = result;
      
      // The result of Set, which looks up msg.sequenceId in the queue, becomes the handled flag.
      return _awaitingGetAllAisRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisNameRsp(RelayAisControl.GetAisNameRsp msg)
    {
      // Unfragmented responses go straight to Set with their own sequence id.
      return _awaitingGetAisNameRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleGetAisSourceRsp(RelayAisControl.GetAisSourceRsp msg)
    {
      return _awaitingGetAisSourceRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceActivateRsp(RelayAisControl.AisSourceActivateRsp msg)
    {
      return _awaitingAisSourceActivateRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisSourceDeactivateRsp(RelayAisControl.AisSourceDeactivateRsp msg)
    {
      return _awaitingAisSourceDeactivateRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandlePhoneCallActionRsp(RelayAisControl.PhoneCallActionRsp msg)
    {
      return _awaitingPhoneCallActionRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeUpRsp(RelayAisControl.AisVolumeUpRsp msg)
    {
      return _awaitingAisVolumeUpRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisVolumeDownRsp(RelayAisControl.AisVolumeDownRsp msg)
    {
      return _awaitingAisVolumeDownRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleIsStreamingEnabledRsp(RelayAisControl.IsStreamingEnabledRsp msg)
    {
      return _awaitingIsStreamingEnabledRsp.Set(_log, msg.sequenceId, msg);
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisChangeInd(RelayAisControl.AisChangeInd msg)
    {
      // Indications answer no request, so they bypass the queues. Each callback in the array from
      // ToArrayLocked is called in turn with this controller as sender. The message counts as
      // handled even when there are no callbacks.
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisChangeInd(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleAisStateChangeInd(RelayAisControl.AisStateChangeInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.AisStateChangeInd(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleBTMaxDeviceInd(RelayAisControl.BTMaxDeviceInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.BTMaxDeviceInd(this, msg);
      return true;
    }
    
    bool IRelayAisControlMessageHandler.TryHandleStreamingEnabledInd(RelayAisControl.StreamingEnabledInd msg)
    {
      foreach (var cb in _callbacksPool.ToArrayLocked()) cb.StreamingEnabledInd(this, msg);
      return true;
    }
    
    /// <summary>
    /// Casts value to T, or throws ArgumentException naming the expected and received type names.
    /// Register and Unregister use it so that a callbacks object for the wrong protocol role is
    /// refused.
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
