/*
 * Shared link-control logic for both roles: it tracks the remote side's connection state, routes
 * incoming messages by link id to the clients in _controllers, and closes links started from
 * either side. Subclasses implement the wire requests and pass their senders to TearDownImpl and
 * CloseLinkReqImpl as delegates. SetRemoteConnectedState is the only writer of the remote fields.
 * When the connection is lost, it cancels every client's pending responses and then raises
 * RemoteConnectedChanged.
 */
using System;
using System.Linq;

using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;
using static Norlebex.Wap.Papi.Protocols.LinkControl;

namespace Norlebex.Wap.Papi.LinkLayer
{
    /// <summary>
    /// The base class provides all basic LinkControl functionality.
    /// </summary>
    public abstract class LinkControllerBase
    {
        /// <summary>
        /// This is a public delegate field, not an event. SetRemoteConnectedState invokes it
        /// through SafeCallbackHelper.Notify, so an exception from a handler is logged as a warning
        /// and is not propagated.
        /// </summary>
        public EventHandler RemoteConnectedChanged;


        public LinkControllerBase(ILinkLayer parent, ILog log, IExceptionFactory exceptionFactory, ClientRole role)
        {
            _linkLayer = Guard.ArgumentNotNull(parent, "parent");
            _log = Guard.ArgumentNotNull(log, "log");
            _exceptionFactory = Guard.ArgumentNotNull(exceptionFactory, "exceptionFactory");
            _role = role;
        }

        #region From ILinkControl

        public abstract void Start();
        public abstract void Stop(bool transportLost);
        public abstract IPendingScalarRequest<PingRsp> SendPingReq(int timeout);
        public abstract IPendingScalarRequest<GetLinkTypesRsp> SendGetLinkTypesReq(int timeout);

        public ClientRole Role { get { return _role; } }
        public bool RemoteConnected { get { return _remoteConnected; } }
        public byte RemoteLLVersion { get { return _remoteLLVersion; } }
        public uint RemoteBufferSize { get { return _remoteBufferSize; } }

        #endregion


        public abstract bool TryRun(ILinkLayerClient client, int timeout);


        public abstract void TearDown(ILinkLayerClient client, int timeout);


        /// <summary>
        /// Routes the content to the protocol implementation.
        /// </summary>
        /// <param name="linkId">Id of the message's destination protocol.</param>
        /// <param name="msg">Message that was received.</param>
        public void HandleMessage(byte linkId, IStreamReader msg)
        {
            Guard.ArgumentNotNull(msg, "msg");


            // The search is linear and the first client with a matching LinkId wins, so a second
            // client with the same id never receives messages.
            var handler = _controllers
                              .FirstOrDefault(c => c.LinkId == linkId);

            if (handler == null)
            {
                // Unknown link ids are logged at Info level and the message is dropped; no
                // exception is raised.
                _log.InfoFormat("ignoring spurious message for link id '{0}' because there is no known handler", linkId);
            }
            else
            {
                handler.HandleMessage(msg);
            }
        }


        protected void SetRemoteConnectedState(bool remoteConnected, byte remoteLLVersion, uint remoteBufferSize)
        {
            // Both flags are computed from the old state before it is overwritten. Example: old
            // true and new false gives remoteRemainsConnected false and remoteWasConnected true,
            // so responses are cancelled and the event fires. Old false and new true only fires
            // the event. Equal values only refresh the version and buffer size.
            var remoteRemainsConnected = _remoteConnected == remoteConnected;
            var remoteWasConnected = (_remoteConnected && !remoteConnected);

            _remoteConnected = remoteConnected;
            _remoteLLVersion = remoteLLVersion;
            _remoteBufferSize = remoteBufferSize;


            if (remoteWasConnected)
            {
                // On connection state change, we cancel pending responses
                var exception = _exceptionFactory.CreateCommunicationException("the logical connection to the device has been lost");
                // Every client receives the same exception instance.
                foreach (var controller in _controllers)
                {
                    controller.CancelPendingResponses(exception);

                    // Leave the link layer (between master & slave) in 'running' state & just reset the remote buffer.
                    // Any LinkController with LinkId != 0xF will be put to 'not running' state.
                    if (controller.LinkId != 0xF)
                    {
                        controller.SetRunState(ClientRunState.NotRunning);
                    }
                }                
            }


            // Any remote state changes must be communicated - they could be intentional.
            if (!remoteRemainsConnected)
            {
                SafeCallbackHelper.Notify(RemoteConnectedChanged, _log, this, System.EventArgs.Empty);
            }
        }


        protected delegate IPendingScalarRequest<CloseLinkRsp> SendCloseLinkReq(int timeout, byte linkId);


        /// <summary>
        /// Marks the client ShuttingDown, sends the close request and calls Get on the pending
        /// response. A failure there is only logged; the client is still removed from _controllers
        /// and set to NotRunning, so HandleMessage stops routing to it either way. A client that is
        /// already NotRunning is returned from untouched and is not removed.
        /// </summary>
        protected void TearDownImpl(ILinkLayerClient client, int timeout, SendCloseLinkReq reqSender)
        {
            Guard.ArgumentNotNull(client, "client");
            Guard.ArgumentNotNull(reqSender, "reqSender");


            if (client.RunState == ClientRunState.NotRunning)
            {
                return;
            }

            client.SetRunState(ClientRunState.ShuttingDown, client.LinkId, RemoteBufferSize);
            try
            {
                reqSender(timeout, client.LinkId).Get();
            }
            catch (Exception e)
            {
                _log.Warn("closing the link failed", e);
            }

            _controllers.Remove(client);
            client.SetRunState(ClientRunState.NotRunning);
        }


        protected delegate void SendCloseLinkRsp(ushort sequenceId, byte linkId);


        /// <summary>
        /// Answers the peer's request to close a link. If the remote is not connected, the request
        /// is logged and no response is sent. Otherwise the matching client, if any, is set to
        /// NotRunning but stays in _controllers. A response echoing the request's sequenceId and
        /// linkId is sent even when no client matched.
        /// </summary>
        protected void CloseLinkReqImpl(CloseLinkReq req, SendCloseLinkRsp rspSender)
        {
            Guard.ArgumentNotNull(rspSender, "rspSender");


            var linkId = req.linkId;

            if (!_remoteConnected)
            {
                _log.Info("Spurious CloseLinkReq while not connected.");
                return;
            }


            var controller = _controllers.FirstOrDefault(c => c.LinkId == linkId);
            if (controller != null)
            {
                controller.SetRunState(ClientRunState.NotRunning);
            }


            rspSender(req.sequenceId, linkId);
        }


        protected readonly ILinkLayer _linkLayer;
        protected readonly ILog _log;
        protected readonly IExceptionFactory _exceptionFactory;
        readonly ClientRole _role;
        /// <summary>
        /// The remote fields are written only by SetRemoteConnectedState.
        /// </summary>
        bool _remoteConnected;
        byte _remoteLLVersion;
        uint _remoteBufferSize;

        /// <summary>
        /// Read by HandleMessage, SetRemoteConnectedState and CloseLinkReqImpl; TearDownImpl
        /// removes entries from it.
        /// </summary>
        protected readonly System.Collections.Generic.List<ILinkLayerClient> _controllers = new System.Collections.Generic.List<ILinkLayerClient>();
    }
}
