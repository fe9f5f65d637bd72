using System;


using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;

namespace Norlebex.Wap.Papi.Protocols.Common
{
    /// <summary>
    /// The PAPI protocol controller.
    /// <para>
    /// The protocol controller acts as an abstraction between the protocol layer and the link layer.
    /// It provides the functionality to send remote procedure calls and to handle the corresponding replies from the remote side.
    /// The protocol controller itself does not know anything about the contents of the procedure calls.
    /// </para>
    /// </summary>
    /// <seealso cref="Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient" />
    public abstract class ProtocolCtrlBase : IProtocolCtrl, ILinkLayerClient
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolCtrlBase"/> class.
        /// 
        /// <para />
        /// NOTE: It is mandatory for all decendants to call this constructur!
        /// </summary>
        /// <param name="linkLayer">The link layer, must not be <c>null</c>.</param>
        /// <param name="idGenerator">The ID generator, must not be <c>null</c>.</param>
        /// <param name="log">The log, must not be <c>null</c>.</param>
        /// <param name="exceptionFactory">The exception factory, must not be <c>null</c>.</param>
        /// <param name="protocolType">The protocol type.</param>
        /// <param name="protocolDirection">The protocol direction.</param>
        /// <exception cref="ArgumentNullException">Thrown when <c>null</c> is passed for one of the mandatory instances.</exception>
        protected ProtocolCtrlBase(
            ILinkLayer linkLayer,
            IIdGenerator idGenerator,
            ILog log,
            IExceptionFactory exceptionFactory,
            PtclTypes protocolType,
            PtclDirection protocolDirection)
        {
            // set dependent protocol handlers
            _linkLayer = Guard.ArgumentNotNull(linkLayer, nameof(linkLayer));

            // store dependendies
            _idGenerator = Guard.ArgumentNotNull(idGenerator, nameof(idGenerator));
            _log = Guard.ArgumentNotNull(log, nameof(log));
            _exceptionFactory = Guard.ArgumentNotNull(exceptionFactory, nameof(exceptionFactory));

            // store protocol type and direction
            _protocolType = protocolType;
            _protocolDirection = protocolDirection;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// The link layer.
        /// </summary>
        protected readonly ILinkLayer _linkLayer;

        /// <summary>
        /// Assigned only in the constructor, which rejects null, so these are never null
        /// afterwards.
        /// </summary>
        protected readonly IIdGenerator _idGenerator;
        protected readonly ILog _log;
        protected readonly IExceptionFactory _exceptionFactory;

        protected readonly PtclTypes _protocolType;
        protected readonly PtclDirection _protocolDirection;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the link layer.
        /// </summary>
        /// <value>
        /// The link layer.
        /// </value>
        public ILinkLayer LinkLayer
        {
            get { return _linkLayer; }
        }

        /// <summary>
        /// Gets the type of the protocol.
        /// </summary>
        /// <value>
        /// The type of the protocol.
        /// </value>
        public PtclTypes Type
        {
            get { return _protocolType; }
        }

        /// <summary>
        /// Gets the protocol direction (read-only)
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public PtclDirection Direction
        {
            get { return _protocolDirection; }
        }

        /// <summary>
        /// Gets the run state.
        /// </summary>
        public ClientRunState RunState
        {
            get { return _runState; }
        }

        /// <summary>
        /// Gets the link capability ID of the protocol controller.
        /// </summary>
        public byte LinkId
        {
            get { return _linkId; }
        }

        /// <summary>
        /// Gets the maximum message size.
        /// </summary>
        public uint MaxMsgSize
        {
            // Stays zero until SetRunState stores a size. Link ID 15 may keep it zero while
            // running.
            get { return _maxMsgSize; }
        }

        /// <summary>Gets the run state of this protocol.</summary>
        protected ClientRunState _runState;

        /// <summary>The link ID of the protocol.</summary>
        protected byte _linkId;

        /// <summary>The maximum size of a message in bytes that can be send to the peer.</summary>
        protected uint _maxMsgSize;

        #endregion Properties

        #region ILinkLayerClient methods

        public abstract void HandleMessage(IStreamReader msg);

        /// <summary>
        /// Validates the whole combination first, then stores it, then reports IsRunning
        /// transitions. For example, NotRunning with link ID 0 is accepted, but Running with link
        /// ID 0 throws.
        /// </summary>
        public void SetRunState(ClientRunState runState, byte linkId, uint maxMsgSize)
        {
            // check if prerequisites are full-filled, regarding LinkId
            if (CalcIsRunning(runState) != !(linkId == 0))
            {
                // Reached when a running state comes with link ID 0, or NotRunning comes with a
                // non-zero link ID. Nothing has been stored yet, so a rejected call leaves the
                // previous state intact.
                throw new ArgumentException("invalid combination of run state ('{0}') and link ID ('{1}')".Invariant(runState, linkId));
            }

            // check if prerequisites are full-filled, regarding maxMsgSize
            if ((ClientRunState.Running == runState) && (15 != linkId) && (0 == maxMsgSize))
            {
                // Only the exact Running value is checked here, and link ID 15 is exempt. Other
                // states that CalcIsRunning treats as running may still carry a zero size.
                throw new ArgumentException("maxMsgSize cannot be zero when handler is ClientRunState.Running");
            }

            // remember the isRunning state
            var isRunningPrev = CalcIsRunning(_runState);
            var isRunningNext = CalcIsRunning(runState);

            // store prepared state attributes
            _runState = runState;
            // These fields are written only after both checks have passed.
            _linkId = linkId;
            _maxMsgSize = maxMsgSize;

            // on the transition from "isRunning" to "!isRunning" pending responses are no longer valid
            if (isRunningPrev && !isRunningNext)
            {
                // Cancellation happens before IsRunningChanged is raised, so event handlers run
                // after pending responses were cancelled. Moving between two running states, or
                // changing only the link ID or size, cancels nothing and raises no event.
                CancelPendingResponses(_exceptionFactory.CreateCommunicationException("run state has changed to 'not running'", null));
            }

            // also fire callback if isRunning changed from false to true or true to false
            if (isRunningPrev != isRunningNext)
            {
                // trigger event
                SafeCallbackHelper.Notify(IsRunningChanged, _log, this, new RunningChangedEventArgs(isRunningNext));
            }
        }

        public abstract void CancelPendingResponses(Exception reason);

        /// <summary>Occurs when the value of <see cref="IsRunning"/> has changed.</summary>
        public event EventHandler<RunningChangedEventArgs> IsRunningChanged;

        #endregion ILinkLayerClient methods

        #region own methods

        // runState
        public bool IsRunning
        {
            get { return CalcIsRunning(_runState); }
        }

        public virtual void TearDown(int timeout)
        {
            // The controller passes itself so the link layer can tell which client to tear down;
            // the timeout is passed through unchanged.
            _linkLayer.TearDown(this, timeout);
        }

        public static bool CalcIsRunning(ClientRunState runState)
        {
            // Every value other than NotRunning counts as running, so the link ID rule in
            // SetRunState applies to all of them.
            return runState != ClientRunState.NotRunning;
        }

        protected void AssertIsRunning()
        {
            if (!CalcIsRunning(_runState))
            {
                // Created by the factory, so callers get the same exception kind that SetRunState
                // uses to cancel pending responses.
                throw _exceptionFactory.CreateCommunicationException("this operation is not supported in state '{0}'".Invariant(_runState), null);
            }
        }

        public abstract void RegisterCallbacks(IProtocolCtrlCallbacks callbacks);
        public abstract void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks);

        #endregion own methods
    }
}
