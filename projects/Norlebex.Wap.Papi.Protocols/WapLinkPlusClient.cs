using System;
using System.Threading;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols;
using Norlebex.Wap.Papi.Protocols.Common;
using Norlebex.Wap.Papi.Transport;

namespace Norlebex.Wap.Papi
{
    /// <summary>
    ///     Client for accessing WapLink+ devices over a serial communication connection.
    /// </summary>
    public class WapLinkPlusClient : IWapLinkPlusClient, ILinkLayer, IMessageReaderCallbacks
    {
        #region Fields

        /// <summary>
        ///     Port lost connectivity.
        /// </summary>
        readonly ManualResetEvent _transportLost = new ManualResetEvent(false);

        /// <summary>
        ///     Serial communication connection.
        /// </summary>
        readonly ITransport _transport;

        /// <summary>
        ///     Logging interface.
        /// </summary>
        readonly ILog _log;

        /// <summary>
        ///     Exception factory.
        /// </summary>
        readonly IExceptionFactory _exceptionFactory;

        /// <summary>
        ///     Writing buffer for client messages. Thread safe.
        /// </summary>
        readonly MessageWriter _messageWriter;

        /// <summary>
        ///     Reading buffer for client messages.
        /// </summary>
        readonly MessageReader _messageReader;

        /// <summary>
        /// Source of link IDs and request sequence IDs; the same generator is shared with the link
        /// controller and every protocol controller created by Run, so their IDs come from one
        /// counter.
        /// </summary>
        readonly IIdGenerator _idGenerator;

        /// <summary>
        /// Chosen once by role in the constructor and never replaced; every link-level call is
        /// forwarded to it.
        /// </summary>
        readonly LinkControllerBase _linkCtrl;

        readonly ProtocolFactory _protocolFactory = new ProtocolFactory();

        #endregion Fields

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="WapLinkPlusClient" /> class.
        /// </summary>
        /// <param name="transport">Transport.</param>
        /// <param name="log">Logging abstraction.</param>
        /// <param name="exceptionFactory">Exception factory.</param>
        /// <param name="role">Link controlling role.</param>
        /// <param name="readBufferSize">Size of the read buffer.</param>
        /// <param name="sendBufferSize">Size of the send buffer.</param>
        /// <param name="connectRequestTimeoutMs">Connect request timeout.</param>
        /// <param name="immediateStartup">Indicates whether you want to start right in the constructor.</param>
        /// <param name="idGenerator">Link ID generator.</param>
        /// <exception cref="System.ArgumentException">
        ///     role is not a known role.
        /// </exception>
        /// <remarks>
        ///     Right after the constructor returns, the ControllerLink Layer should be in the Connected state.
        /// </remarks>
        public WapLinkPlusClient(
            ITransport transport, ILog log, IExceptionFactory exceptionFactory, ClientRole role,
            int readBufferSize = 1000, int sendBufferSize = 1000, int connectRequestTimeoutMs = 1000,
            bool immediateStartup = true, IIdGenerator idGenerator = null)
        {
            // The three required dependencies are checked before anything is built on top of them,
            // so a null fails here with the parameter name rather than later inside the writer or
            // reader.
            _transport = Guard.ArgumentNotNull(transport, "transport");
            _log = Guard.ArgumentNotNull(log, "log");
            _exceptionFactory = Guard.ArgumentNotNull(exceptionFactory, "exceptionFactory");

            // create instances of the classes who use these instances
            _messageWriter = new MessageWriter(_transport, sendBufferSize);
            // Creating the reader does not start reading; reading begins only in Start, which
            // WriteBegin relies on to refuse writes on an unstarted client.
            _messageReader = new MessageReader(_transport, _log, readBufferSize);
            // When no generator is supplied, a randomly seeded one is used.
            _idGenerator = idGenerator ?? IdGenerator.CreateWithRandomInitialValue();

            // Only Master gets the connect timeout and the protocol factory, because the master
            // opens the connection and the link-control protocol itself; a slave waits for the
            // remote side.
            switch (role)
            {
                case ClientRole.Master:
                    _linkCtrl = new MasterLinkController(this, _idGenerator, _log, _exceptionFactory, _protocolFactory, connectRequestTimeoutMs);
                    break;
                case ClientRole.Slave:
                    _linkCtrl = new SlaveLinkController(this, _idGenerator, _log, _exceptionFactory);
                    break;
                default:
                    // Any value outside the two known roles is rejected before a controller
                    // exists, so the rest of the class may assume _linkCtrl is never null.
                    throw new ArgumentException(Format.Invariant("unexpected role '{0}'", role));
            }

            // Just forward RemoteConnectedChanged event. connected state will be modified by MasterLinkController itself.
            _linkCtrl.RemoteConnectedChanged += (s, ea) => SafeCallbackHelper.Notify(RemoteConnectedChanged, _log, this, EventArgs.Empty);

            // With immediateStartup false the caller must call Start before any write, otherwise
            // WriteBegin throws InvalidOperationException.
            if (immediateStartup)
            {
                // try to start protocol
                try
                {
                    // Start runs the reader before the controller, so a master's connect request
                    // can receive its response.
                    Start(); // will also Start reading server messages
                }
                catch (Exception x)
                {
                    // A failed startup leaves a reader task and an open transport behind, so the
                    // half-built instance is disposed before the exception is rethrown; the caller
                    // never gets a reference to it.
                    _log.Info("controller startup failed. going to dispose client and rethrow exception.", x);
                    Dispose();
                    throw;
                }
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Link layer controlling role. 
        /// </summary>
        public ClientRole Role
        {
            get { return _linkCtrl.Role; }
        }

        /// <summary>Tells whether the remote client has been detected and connection has been established.</summary>
        /// <value><c>true</c> if remote connected; otherwise, <c>false</c>.</value>
        /// <remarks>
        ///     A valid WapLink+ connection has been established when <see cref="RemoteConnected" /> changes to <c>true</c>
        ///     and stays <c>true</c>.
        ///     This remains <c>false</c>, when there is no counterpart to communicate with or protocol negotiation went off
        ///     track.
        ///     Therefore, the client does not serve any client API (function calls) to the application as long as this value
        ///     stays <c>false</c>.
        /// </remarks>
        public bool RemoteConnected
        {
            get { return _linkCtrl.RemoteConnected; }
        }

        /// <summary>
        /// gets the remote buffer size used with ILLv1
        /// </summary>
        public uint RemoteBufferSize
        {
            get { return _linkCtrl.RemoteBufferSize; }
        }

        /// <summary>
        /// Signalled by Dispose or by a connection loss reported from the reader; it is never
        /// reset, so after it is set it stays set for the lifetime of the instance.
        /// </summary>
        public WaitHandle TransportLost
        {
            get { return _transportLost; }
        }

        #endregion Public Properties

        #region Events

        /// <summary>Fired whenever the WapLink+ link between master and slave gets connected or disconnected.</summary>
        public event EventHandler RemoteConnectedChanged;

        /// <summary>
        ///     Indicates that a data packet with with a WapLink message sent from the remote WapLink+ client has been received.
        /// </summary>
        public event EventHandler<WapLinkMessageEventArgs> WapLinkMessageReceived;

        #endregion Events

        #region Public Methods

        /// <summary>
        ///     Releases resources, closes connection.
        /// </summary>
        public void Dispose()
        {
            // tear down
            try
            {
                // Stop(false) lets a connected master send a disconnect indication while the
                // transport is still open; it must therefore run before the transport is disposed
                // below.
                _linkCtrl.Stop(false);
            }
            catch (Exception x)
            {
                // A failure to stop is only logged, so that the reader and transport are still
                // released.
                _log.Info("error while stopping protocol client", x);
            }

            // The reader is stopped before the transport is disposed, so it is no longer reading
            // when the transport goes away.
            _messageReader.Dispose();

            _transport.Dispose();

            // notify about loss of link partner
            _transportLost.Set();
        }

        /// <summary> Starts the client.</summary>
        public void Start()
        {
            // ok, let's go...
            _messageReader.StartReaderTask(this);
            // now clientds can register themselves
            _linkCtrl.Start();
        }


        #region WapLink+ API Functions

        public IPendingScalarRequest<Protocols.LinkControl.PingRsp> SendPingReq(int timeout)
        {
            return _linkCtrl.SendPingReq(timeout);
        }

        public IPendingScalarRequest<Protocols.LinkControl.GetLinkTypesRsp> SendGetLinkTypesReq(int timeout)
        {
            return _linkCtrl.SendGetLinkTypesReq(timeout);
        }

        /// <summary>
        /// Runs a protocol with callbacks.
        /// </summary>
        /// <param name="protocolType">The type of the protocol, given by the handler class.</param>
        /// <param name="callbacks">The callbacks to register for this protocol.</param>
        /// <param name="timeout">Timeout waiting for a response of the remote client.</param>
        /// <returns>Link layer client</returns>
        public IProtocolCtrl Run(Type protocolType, int timeout, IProtocolCtrlCallbacks callbacks = null)
        {
            // The factory builds an instance that is not yet running; the link controller below
            // assigns its link ID and run state.
            var protoCtrl = _protocolFactory.Create(protocolType, this, _idGenerator, _log, _exceptionFactory, callbacks);

            // A rejection by the remote side returns false and is turned into an exception here,
            // so a returned controller is always one the remote side accepted.
            if (!_linkCtrl.TryRun(protoCtrl, timeout))
            {
                throw _exceptionFactory.CreateCommunicationException(
                    Format.Invariant("remote client rejected protocol request [type={0}, dir={1}]",
                    protoCtrl.Type, protoCtrl.Direction));
            }
            // Run<IfT> and the callers rely on this cast; the factory must create a type that
            // implements IProtocolCtrl for every protocol type passed in.
            return (IProtocolCtrl)protoCtrl;
        }

        /// <summary>
        /// Runs a protocol with callbacks.
        /// </summary>
        /// <param name="protocolType">The type of the protocol, given by the handler class.</param>
        /// <param name="callbacks">The callbacks to register for this protocol.</param>
        /// <param name="timeout">Timeout waiting for a response of the remote client.</param>
        /// <returns>Link layer client interface</returns>
        public IfT Run<IfT>(int timeout, IProtocolCtrlCallbacks callbacks = null)
            where IfT : IProtocolCtrl
        {
            var ifc = Run(typeof(IfT), timeout, callbacks);
            // The cast fails if the factory maps typeof(IfT) to a type that does not implement
            // IfT.
            return (IfT)ifc;
        }

        #endregion WapLink+ API Functions


#endregion Public Methods

        #region Imparted ILinkLayer

        void IMessageReaderCallbacks.WapLinkPlusMessageReceived(
            byte linkId, IStreamReader payload)
        {
            // Link-plus messages are routed by link ID to the matching protocol controller.
            _linkCtrl.HandleMessage(linkId, payload);
        }

        void IMessageReaderCallbacks.WapLinkMessageReceived(byte appVersion, IStreamReader payload)
        {
            // Plain link messages are not routed to a controller; they are passed to event
            // subscribers.
            WapLinkMessageReceived.Notify(_log, this, new WapLinkMessageEventArgs(appVersion, payload));
        }

        /// <summary>
        /// Called by the reader when the transport goes away on its own; unlike Dispose, the
        /// transport is not disposed here.
        /// </summary>
        void IMessageReaderCallbacks.ConnectionLost()
        {
            _log.Info("spontaneous connection loss (transport level)");

            // Stop(true) tells the controller not to send a disconnect indication, because the
            // transport is gone.
            _linkCtrl.Stop(true);

            // notify about loss of link partner
            _transportLost.Set();
        }

        int ILinkLayer.ReadBufferSize
        {
            get { return _messageReader.BufferSize; }
        }

        int ILinkLayer.WriteBufferSize
        {
            get { return _messageWriter.BufferSize; }
        }

        IStreamWriter ILinkLayer.WriteBegin(ILinkLayerClient client, uint length)
        {
            Guard.ArgumentNotNull(client, "client");

            // Refuses writes before Start; without the reader no response to the written message
            // could be received.
            if (!_messageReader.ReaderTaskStarted)
            {
                throw new InvalidOperationException("instance has not yet been started");
            }

            // Only a controller in the Running state may write; TryRun and the connect sequence
            // move a controller into that state.
            if (client.RunState != ClientRunState.Running)
            {
                throw _exceptionFactory.CreateCommunicationException(
                    Format.Invariant("invalid client run state '{0}'", client.RunState));
            }

            // The writer lock is held from here until the caller calls WriteEnd, which serializes
            // whole messages from several threads; a caller that never calls WriteEnd blocks every
            // other writer.
            Monitor.Enter(_messageWriter); // MUST be released in WriteEnd

            try
            {
                uint msgSize;
                // Link IDs 0 to 14 use the plain link framing; 15 and above, including the
                // link-control protocol on 15 and the protocol links from 16 up, use the link-plus
                // framing.
                if (client.LinkId <= 14)
                {
                    msgSize = _messageWriter.StartWapLinkMessage(client.LinkId, length);
                }
                else
                {
                    msgSize = _messageWriter.StartWapLinkPlusMessage(client.LinkId, length);
                }

                var rcvBufSize = _linkCtrl.RemoteBufferSize;
                // A zero remote buffer size means none has been advertised yet, so the size check
                // is skipped until the connection is set up.
                if (rcvBufSize != default(UInt32) && msgSize > rcvBufSize)
                {
                    throw _exceptionFactory.CreateCommunicationException(Format.Invariant(
                        "message of size '{0}' cannot be sent due to advertized remote buffer size '{1}'",
                        msgSize, rcvBufSize));
                }

                // The writer is returned with the lock still held; the caller writes the payload
                // and then calls WriteEnd.
                return _messageWriter;
            }
            catch
            {
                ((ILinkLayer)this).WriteEnd();
                // On any failure the lock is released here, because the caller never gets the
                // writer and so cannot call WriteEnd.
                throw;
            }
        }

        void ILinkLayer.WriteEnd()
        {
            // Must run on the thread that called WriteBegin, because Monitor locks belong to a
            // thread.
            Monitor.Exit(_messageWriter);
        }

        void ILinkLayer.TearDown(ILinkLayerClient protoCtrl, int timeout)
        {
            _linkCtrl.TearDown(protoCtrl, timeout);
        }

        #endregion Imparted ILinkLayer
    }
}
