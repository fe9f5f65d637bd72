/*
 * Defines a two-request identity query. A master calls SendGetTypeVersionReq or SendGetUniqueIdReq
 * and receives a pending response. The slave receives the request through its callbacks and
 * answers with the matching Send...Rsp.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  /// <summary>
  /// Both responses take a Result, so the slave can report failure instead of data.
  /// </summary>
  public interface IRelayStreamerInfoSlave : IProtocolCtrl
  {
    /// <summary>
    /// Type and version are separate raw byte arrays, not strings.
    /// </summary>
    void SendGetTypeVersionRsp(UInt16 sequenceId, RelayStreamerInfo.Result status, byte[] ownType, byte[] ownVersion);
    void SendGetUniqueIdRsp(UInt16 sequenceId, RelayStreamerInfo.Result status, byte[] uniqueID);
  }

  public interface IRelayStreamerInfoSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetTypeVersionReq(IRelayStreamerInfoSlave sender, RelayStreamerInfo.GetTypeVersionReq msg);
    void GetUniqueIdReq(IRelayStreamerInfoSlave sender, RelayStreamerInfo.GetUniqueIdReq msg);
  }


  /// <summary>
  /// The timeout is passed per request, and the result comes back through the returned pending
  /// object.
  /// </summary>
  public interface IRelayStreamerInfoMaster : IProtocolCtrl
  {
    IPendingScalarRequest<RelayStreamerInfo.GetTypeVersionRsp> SendGetTypeVersionReq(int timeout);
    IPendingScalarRequest<RelayStreamerInfo.GetUniqueIdRsp> SendGetUniqueIdReq(int timeout);
  }

  /// <summary>
  /// Covers both requests and both responses.
  /// </summary>
  public interface IRelayStreamerInfoMessageHandler
  {
    bool TryHandleGetTypeVersionReq(RelayStreamerInfo.GetTypeVersionReq msg);
    bool TryHandleGetUniqueIdReq(RelayStreamerInfo.GetUniqueIdReq msg);
    bool TryHandleGetTypeVersionRsp(RelayStreamerInfo.GetTypeVersionRsp msg);
    bool TryHandleGetUniqueIdRsp(RelayStreamerInfo.GetUniqueIdRsp msg);
  }
}
