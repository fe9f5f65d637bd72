/*
 * Defines a single version query. The master sends GetApiVersionReq with a timeout and waits on
 * the returned pending response. The slave receives the request via its callback and answers with
 * three version bytes.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  public interface IRelayVersionSlave : IProtocolCtrl
  {
    /// <summary>
    /// Returns only major, minor and patch, with no Result status, so the reply cannot signal
    /// failure.
    /// </summary>
    void SendGetApiVersionRsp(UInt16 sequenceId, byte major, byte minor, byte patch);
  }

  public interface IRelayVersionSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void GetApiVersionReq(IRelayVersionSlave sender, RelayVersion.GetApiVersionReq msg);
  }

  public interface IRelayVersionMaster : IProtocolCtrl
  {
    IPendingScalarRequest<RelayVersion.GetApiVersionRsp> SendGetApiVersionReq(int timeout);
  }

  public interface IRelayVersionMessageHandler
  {
    bool TryHandleGetApiVersionReq(RelayVersion.GetApiVersionReq msg);
    bool TryHandleGetApiVersionRsp(RelayVersion.GetApiVersionRsp msg);
  }
}
