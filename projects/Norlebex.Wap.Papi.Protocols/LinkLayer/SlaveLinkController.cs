/*
 * Handles the slave side of link control: it answers the master's requests arriving through
 * LinkControlSlave and starts or lists the local protocol clients it has registered. Clients join
 * through TryRun in the NotRunning state. They start only when the master opens a link of a
 * matching type and direction, taking the master's link id and a buffer size derived from the
 * master's ConnectReq. ConnectReq passes the master's version and buffer size to
 * SetRemoteConnectedState, while DisconnectedInd and Stop pass false.
 */
using System;
using System.Linq;

namespace Norlebex.Wap.Papi.LinkLayer
{
    using Lib;
    using Protocols;
    using Protocols.Common;
    using static Norlebex.Wap.Papi.Protocols.LinkControl;


    public class SlaveLinkController : LinkControllerBase, ILinkControlSlaveCallbacks, IProtocolCtrlCallbacks
    {
        public SlaveLinkController(ILinkLayer linkLayer, IIdGenerator idGen, ILog log, IExceptionFactory exceptionFactory) :
            base(linkLayer, log, exceptionFactory, ClientRole.Slave)
        {
            // The control protocol is itself a controller, so it appears in link type lists; it
            // runs from the start with link id 15, above the frame reader's legacy range.
            _protocol = new LinkControlSlave(linkLayer, idGen, log, exceptionFactory, this);
            _controllers.Add(_protocol);

            _protocol.SetRunState(ClientRunState.Running, 15, 0);
        }

        public override void Start()
        {
        }

        public override void Stop(bool transportLost)
        {
            SetRemoteConnectedState(false, 0, 0);
        }


        public override IPendingScalarRequest<PingRsp> SendPingReq(int timeout)
        {
            return _protocol.SendPingReq(timeout);
        }

        public override IPendingScalarRequest<GetLinkTypesRsp> SendGetLinkTypesReq(int timeout)
        {
            throw new NotSupportedException();
        }

        public override bool TryRun(ILinkLayerClient client, int timeout)
        {
            Guard.ArgumentNotNull(client, "client");

            // The client is only registered: it stays NotRunning until an OpenLinkReq for it
            // arrives, so the method reports success at once.
            _controllers.Add(client);
            client.SetRunState(ClientRunState.NotRunning, 0, 0);

            return true;
        }

        public override void TearDown(ILinkLayerClient client, int timeout)
        {
            // don't know how to notify master about this event
            TearDownImpl(client, timeout, (timeout0, linkId) =>
            {
                // Teardown proceeds locally and is reported as an already completed CloseLinkRsp
                // for the link id.
                _log.InfoFormat("no means to actively notify peer of tear down of '{0}' (linkId {1})", client.GetType().Name, linkId);

                // assume success
                var res = new PendingScalarRequest<CloseLinkRsp>(1000, null);
                res.Set(_log, new CloseLinkRsp() { linkId = linkId });
                return res;
            });
        }


        void ILinkControlSlaveCallbacks.PingReq(ILinkControlSlave sender, PingReq req)
        {
            sender.SendPingRsp(req.sequenceId);
        }

        void ILinkControlSlaveCallbacks.ConnectReq(ILinkControlSlave sender, ConnectReq req)
        {
            // adjust read buffer size to provide room for message headers and CRC
            _protocol.SetRunState(_protocol.RunState, _protocol.LinkId, req.bufsize - 8u - 2u);
            // With a master bufsize of 1024, the control protocol gets 1014 payload bytes.
            SetRemoteConnectedState(true, req.llVersion, req.bufsize);

            // The reply carries this side's link-layer read buffer size.
            sender.SendConnectRsp(req.sequenceId, 0u, 1, (uint)_linkLayer.ReadBufferSize);
        }

        // skip 'ConnectRsp'

        void ILinkControlSlaveCallbacks.DisconnectedInd(ILinkControlSlave sender, DisconnectedInd msg)
        {
            SetRemoteConnectedState(false, 0, 0);
        }

        void ILinkControlSlaveCallbacks.GetLinkTypesReq(ILinkControlSlave sender, GetLinkTypesReq req)
        {
            // Link types are only disclosed while connected; the list covers every registered
            // controller whatever its run state, the control protocol included.
            if (RemoteConnected)
            {
                sender.SendGetLinkTypesRsp(req.sequenceId, new PtclTypesList((from c in _controllers
                                                                              select new PtclTypeAndDir { Type = c.Type, Dir = c.Direction }).ToArray()));
            }
            else
            {
                _log.InfoFormat("ignoring spurious GetLinkTypes request while not being connected");
            }

            // skip 'GetLinkTypesRsp'
        }

        void ILinkControlSlaveCallbacks.OpenLinkReq(ILinkControlSlave sender, OpenLinkReq req)
        {
            if (RemoteConnected)
            {
                // Only the first controller that matches the type, passes the direction check and
                // is not yet running is started; if none is found, the response is negative.
                var ctrl = _controllers.FirstOrDefault(c => (c.Type == req.linkType) &&
                                                            CheckDirectionOnAccept(c.Direction, req.direction) &&
                                                            (c.RunState == ClientRunState.NotRunning));
                if (ctrl != null)
                {
                    // Data links get the remote buffer size minus the 10 bytes of header and
                    // checksum.
                    ctrl.SetRunState(ClientRunState.Running, req.linkId, RemoteBufferSize - 8u - 2u);
                }

                sender.SendOpenLinkRsp(req.sequenceId, ctrl != null, req.linkId, req.linkType, req.direction);
            }
            else
            {
                _log.InfoFormat("ignoring spurious OpenLink request while not being connected");
            }
            // skip 'OpenLinkRsp'
        }

        void ILinkControlSlaveCallbacks.GetOpenLinksReq(ILinkControlSlave sender, GetOpenLinksReq msg)
        {
            // Unlike the other requests, this one is answered whether or not the master is
            // connected, and it lists only running controllers.
            sender.SendGetOpenLinksRsp(msg.sequenceId, new Norlebex.Wap.Papi.Protocols.LinkControl.LinkList((from c in _controllers
                                                                                                           where c.RunState == ClientRunState.Running
                                                                                                           select new Norlebex.Wap.Papi.Protocols.LinkControl.Link() { Type = c.Type, Dir = c.Direction, LinkId = c.LinkId }).ToArray()));
        }

        void ILinkControlSlaveCallbacks.CloseLinkReq(ILinkControlSlave sender, CloseLinkReq req)
        {
            // Closing is handled by the base class, which replies through the sender.
            CloseLinkReqImpl(req, sender.SendCloseLinkRsp);
        }

        // skip 'CloseLinkRsp'


        public static bool CheckDirectionOnAccept(PtclDirection thisDirection, PtclDirection remoteDirection)
        {
            // A remote Master pairs with a local Slave or MasterSlave, a remote Slave with a local
            // Master or MasterSlave, and a remote MasterSlave only with a local MasterSlave; any
            // other value throws.
            switch (remoteDirection)
            {
                case PtclDirection.Master:          return (thisDirection != PtclDirection.Master);
                case PtclDirection.Slave:           return (thisDirection != PtclDirection.Slave);
                case PtclDirection.MasterSlave:     return (thisDirection == PtclDirection.MasterSlave);
                default:                            throw new ArgumentException(Format.Invariant("unexpected remote direction '{0}'", remoteDirection));
            }   // switch
        }


        readonly LinkControlSlave _protocol;
    }
}
