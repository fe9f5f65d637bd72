/*
 * Defines exception reporting that runs both ways. Master and slave expose the same three
 * Send...Ind methods and the same three callbacks, so either side can report to the other. Reports
 * come at three scopes: general, per link via linkId, and per protocol on a link via linkId and
 * PtclTypes. Each carries a Reason, a Layer and a UInt32 info value. All messages are indications,
 * with no sequenceId, response or pending request.
 */
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols
{
  public interface IRemoteExceptionSlave : IProtocolCtrl
  {
    void SendExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, UInt32 info);
    void SendLinkExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, byte linkId, UInt32 info);
    /// <summary>
    /// The narrowest scope. It adds the PtclTypes on that link to the reason, layer, linkId and
    /// info fields.
    /// </summary>
    void SendPtclExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, byte linkId, PtclTypes proto, UInt32 info);
  }

  public interface IRemoteExceptionSlaveCallbacks : IProtocolCtrlCallbacks
  {
    void ExceptionInd(IRemoteExceptionSlave sender, RemoteException.ExceptionInd msg);
    void LinkExceptionInd(IRemoteExceptionSlave sender, RemoteException.LinkExceptionInd msg);
    void PtclExceptionInd(IRemoteExceptionSlave sender, RemoteException.PtclExceptionInd msg);
  }

  /// <summary>
  /// Same three senders as IRemoteExceptionSlave, so the code raising a report does not depend on
  /// which role it holds.
  /// </summary>
  public interface IRemoteExceptionMaster : IProtocolCtrl
  {
    void SendExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, UInt32 info);
    void SendLinkExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, byte linkId, UInt32 info);
    void SendPtclExceptionInd(RemoteException.Reason reason, RemoteException.Layer layer, byte linkId, PtclTypes proto, UInt32 info);
  }

  public interface IRemoteExceptionMasterCallbacks : IProtocolCtrlCallbacks
  {
    void ExceptionInd(IRemoteExceptionMaster sender, RemoteException.ExceptionInd msg);
    void LinkExceptionInd(IRemoteExceptionMaster sender, RemoteException.LinkExceptionInd msg);
    void PtclExceptionInd(IRemoteExceptionMaster sender, RemoteException.PtclExceptionInd msg);
  }

  /// <summary>
  /// Holds indications only, because this protocol defines no requests or responses.
  /// </summary>
  public interface IRemoteExceptionMessageHandler
  {
    bool TryHandleExceptionInd(RemoteException.ExceptionInd msg);
    bool TryHandleLinkExceptionInd(RemoteException.LinkExceptionInd msg);
    bool TryHandlePtclExceptionInd(RemoteException.PtclExceptionInd msg);
  }
}
