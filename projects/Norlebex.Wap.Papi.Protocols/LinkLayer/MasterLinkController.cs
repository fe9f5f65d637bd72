/*
 * Runs the master side of a link session. The constructor creates the link-control protocol
 * through the factory, pools it and marks it running. Start then sends a disconnect indication and
 * a connect request, and blocks for the reply to learn the remote version and buffer size. TryRun
 * gives another protocol client a free link ID and pools it only if the remote side opens the
 * link; TearDown closes links through the base class. Stop clears the connected state before it
 * tries to send anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.LinkLayer
{
    /// <summary>
    /// Manages the dynamic aspect of the master role. Cares about establishing and terminating connection with a remote client and
    /// 'linking' protocols.
    /// </summary>
    public class MasterLinkController : LinkControllerBase
    {
        #region Fields

        /// <summary>
        /// The same object as _protocol, held through its link-layer client interface for pooling
        /// and run-state calls.
        /// </summary>
        readonly ILinkLayerClient _protocolLlc;
        readonly ILinkControlMaster _protocol;
        /// <summary>
        /// Used only by the connect request in Start.
        /// </summary>
        readonly int _connectRequestTimeout;

        #endregion Fields

        #region Constructors

        public MasterLinkController(ILinkLayer parent, IIdGenerator idGen, ILog log, IExceptionFactory exceptionFactory, IProtocolFactory protocolFactory, int connectRequestTimeout)
            : base(parent, log, exceptionFactory, ClientRole.Master)
        {
            Guard.ArgumentNotNull(protocolFactory, "protocolFactory");

            // Callbacks gets this controller so the protocol can answer the remote side's ping
            // requests.
            _protocolLlc = protocolFactory.Create(typeof(ILinkControlMaster), parent, idGen, log, exceptionFactory,
                new Callbacks(this));

            _protocol = (ILinkControlMaster)_protocolLlc;
            _connectRequestTimeout = connectRequestTimeout;

            _controllers.Add(_protocolLlc); // stays in controller pool for the whole session
            // Link control runs on link ID 15 with payload size 0 until Start learns the remote
            // buffer size.
            _protocolLlc.SetRunState(ClientRunState.Running, 15, 0);
        }

        #endregion Constructors

        #region Commands

        public override void Start()
        {
            if (RemoteConnected)
            {
                throw new InvalidOperationException("already connected"); // should never happen
            }

            _protocol.SendDisconnectedInd(0);
            // Get blocks until the connect response arrives; if it throws, the connected state is
            // never set.
            var result = _protocol.SendConnectReq(_connectRequestTimeout, 0, 1, (UInt32)_linkLayer.ReadBufferSize).Get();

            // Keeps the run state and link ID and sets the payload size to the remote buffer size
            // less 10, e.g. a bufsize of 1000 gives 990.
            _protocolLlc.SetRunState(_protocolLlc.RunState, _protocolLlc.LinkId, result.bufsize - 8u - 2u);

            SetRemoteConnectedState(true, result.llVersion, result.bufsize);
        }

        public override void Stop(bool transportLost)
        {
            if (!RemoteConnected)
            {
                return; // nothing to do, because client is not connected
            }

            // The state is cleared first, so a failing disconnect send below still leaves the
            // controller disconnected.
            SetRemoteConnectedState(false, 0, 0);

            // When the transport is already lost, no send is attempted.
            if (!transportLost)
            {
                try
                {
                    _protocol.SendDisconnectedInd(0);
                }
                catch
                {
                    _log.Warn("SendDisconnectedInd has failed (transport could be lost)."); // can happen if transport could be lost
                }

            }
        }

        #endregion Commands

        #region WapLinkPlusClient API Functions

        public override IPendingScalarRequest<Protocols.LinkControl.PingRsp> SendPingReq(int timeout)
        {
            return _protocol.SendPingReq(timeout);
        }

        public override IPendingScalarRequest<Protocols.LinkControl.GetLinkTypesRsp> SendGetLinkTypesReq(int timeout)
        {
            return _protocol.SendGetLinkTypesReq(timeout);
        }

        #endregion WapLinkPlusClient API Functions

        #region Private Methods

        byte FindFreeLinkID()
        {
            // Every pooled controller's ID counts as used, including link control's 15.
            var usedLinks = new HashSet<byte>(_controllers.Select(c => c.LinkId));
            // The search starts at 16, so with only link control pooled the first call returns 16.
            for (byte i = 16; i <= 255; ++i)
            {
                if (!usedLinks.Contains(i))
                {
                    return i;
                }
            }
            throw new InvalidOperationException("no more free link IDs available");
        }

        #endregion Private Methods


        #region ILinkLayer

        public override bool TryRun(ILinkLayerClient protoCtrl, int timeout)
        {
            Guard.ArgumentNotNull(protoCtrl, "protoCtrl");

            // Only NotRunning clients are accepted, so a client that is trying or running cannot
            // be started again.
            if (protoCtrl.RunState != ClientRunState.NotRunning)
            {
                throw new InvalidOperationException(
                    Format.Invariant("Invalid run state '{0}' (expected: NotRunning)", protoCtrl.RunState));
            }

            var potLinkId = FindFreeLinkID();

            // The client holds the candidate ID while the open request is pending, but is not
            // pooled until the remote side accepts.
            protoCtrl.SetRunState(ClientRunState.TryRun, potLinkId, 0);

            try
            {
                var result = _protocol.SendOpenLinkReq(timeout, potLinkId, protoCtrl.Type, protoCtrl.Direction).Get(); // blocking call....

                // The response must echo the requested ID; on a mismatch the catch below resets
                // the client to NotRunning.
                if (result.linkId != potLinkId)
                {
                    throw _exceptionFactory.CreateCommunicationException(
                        Format.Invariant("invalid link Id received (expected: {0}, delivered: {1}", potLinkId, result.linkId));
                }

                if (result.opened)
                {
                    // remote side accepted our request; only an opened link is kept in the pool,
                    // which marks its link ID as used
                    _controllers.Add(protoCtrl);
                    // Same payload rule as Start: a RemoteBufferSize of 1000 gives 990.
                    protoCtrl.SetRunState(ClientRunState.Running, result.linkId, RemoteBufferSize - 8u - 2u);
                }
                else
                {
                    // remote side rejected our request
                    protoCtrl.SetRunState(ClientRunState.NotRunning, 0, 0);
                }
                // False means only a rejection; WapLinkPlusClient.Run turns it into a
                // communication exception.
                return result.opened;
            }
            catch
            {
                // attempt failed
                protoCtrl.SetRunState(ClientRunState.NotRunning, 0, 0);
                // Rethrown after the reset, so the caller sees the original failure and the client
                // can be run again.
                throw;
            }
        }

        public override void TearDown(ILinkLayerClient client, int timeout)
        {
            // The base class does the teardown work; this controller supplies only the close-link
            // request sender.
            TearDownImpl(client, timeout, _protocol.SendCloseLinkReq);
        }


        /// <summary>
        /// Answers each incoming ping by echoing its sequence ID in the response.
        /// </summary>
        class Callbacks : ILinkControlMasterCallbacks
        {
            readonly MasterLinkController _parent;

            public Callbacks(MasterLinkController parent)
            {
                _parent = Guard.ArgumentNotNull(parent, "parent");
            }

            void ILinkControlMasterCallbacks.PingReq(ILinkControlMaster sender, Protocols.LinkControl.PingReq req)
            {
                sender.SendPingRsp(req.sequenceId);
            }
        }
        #endregion ILinkLayer
    }
}
