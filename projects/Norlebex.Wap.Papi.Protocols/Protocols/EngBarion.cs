namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LinkLayer;
    using Lib;
    using Common;

    /// <summary>
    /// This class defines constants, static helper methods and container classes of the EngBarion protocol.
    /// </summary>
    public static class EngBarion
    {
        /// <summary>
        /// data structure SimulateButtonPressReq:
        /// </summary>
        public class SimulateButtonPressReq
        {
            /// <summary>unique identifier that is unchanged for each chain of request-response messages</summary>
            public ushort sequenceId;

            /// <summary>
            /// Sent and read as one byte, using the values of ButtonId.
            /// </summary>
            public ButtonId buttonId;

            /// <summary>
            /// Sent and read as one byte, using the values of ButtonPressType.
            /// </summary>
            public ButtonPressType buttonPressType;
        }

        /// <summary>
        /// data structure SimulateButtonPressRsp:
        /// </summary>
        public class SimulateButtonPressRsp
        {
            /// <summary>unique identifier that is unchanged for each chain of request-response messages</summary>
            public ushort sequenceId;

            /// <summary>
            /// Sent and read as one byte. The decoder reads it through ReadEnum8, so unnamed values
            /// are not filtered out here.
            /// </summary>
            public ExecuteResult executeResult;
        }

        /// <summary>
        /// carries possible values for enum ButtonId
        /// </summary>
        public enum ButtonId : byte
        {
            /// <summary>value 1 of enum ButtonId</summary>
            Left = 1,

            /// <summary>value 2 of enum ButtonId</summary>
            Right = 2,
        }

        /// <summary>
        /// carries possible values for enum ButtonPressType
        /// </summary>
        public enum ButtonPressType : byte
        {
            /// <summary>value 2 of enum ButtonPressType</summary>
            Short = 2,

            /// <summary>value 3 of enum ButtonPressType</summary>
            Long = 3,

            /// <summary>value 4 of enum ButtonPressType</summary>
            Double = 4,

            /// <summary>value 6 of enum ButtonPressType</summary>
            VeryLong = 6,
        }

        /// <summary>
        /// carries possible values for enum ExecuteResult
        /// </summary>
        public enum ExecuteResult : byte
        {
            /// <summary>
            /// no error detected
            /// </summary>
            OK = 0,

            /// <summary>
            /// target has no support for requested AuD module
            /// </summary>
            UnsupportedRequest = 1,

            /// <summary>
            /// request rejected due to processing error on target
            /// </summary>
            ProcessingError = 2,

            /// <summary>
            /// request contains invalid values for parameter(s)
            /// </summary>
            ParameterValueOutOfRange = 3,
        }

        /// <summary>
        /// Wire layout is 5 bytes: msgId 1 (1 byte), sequenceId (2 bytes), buttonId (1 byte),
        /// pressType (1 byte). The size passed to WriteBegin must match these writes.
        /// </summary>
        private static void _SendSimulateButtonPressReq(
               ILinkLayerClient ctrl,
               ushort sequenceId,
               ButtonId buttonId,
               ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            // The size given here must match the number of bytes written below. Changing a field
            // requires changing this number too.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                // msgId 1 marks a SimulateButtonPressReq. HandleMessage checks for the same value,
                // so the two must stay in step.
                stream.WriteUInt8(1);
                stream.WriteUInt16(sequenceId);
                stream.WriteEnum8(buttonId);
                stream.WriteEnum8(buttonPressType);
                stream.FinalizeMessage();
            }
            finally
            {
                // WriteEnd runs in finally, so the link layer is released even when a write or
                // FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Wire layout is 4 bytes: msgId 2 (1 byte), sequenceId (2 bytes), executeResult (1 byte).
        /// </summary>
        private static void _SendSimulateButtonPressRsp(
                ILinkLayerClient ctrl,
                ushort sequenceId,
                ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                // msgId 2 marks a SimulateButtonPressRsp and must match the check in
                // HandleMessage.
                stream.WriteUInt8(2);
                stream.WriteUInt16(sequenceId);
                stream.WriteEnum8(executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                // WriteEnd runs in finally, so the link layer is released even when a write or
                // FinalizeMessage throws.
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Service Barion.SimulateButtonPressReq(uint16 sequenceId, Modules.HearingInstrument.ButtonId buttonId, Modules.HearingInstrument.ButtonPressType buttonPressType):
        /// </summary>
        /// <param name="ctrl">the link on which to send</param>
        /// <param name="sequenceId">unique identifier that is unchanged for each chain of request-response messages</param>
        public static void SendSimulateButtonPressReq(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            EngBarion.ButtonId buttonId,
            EngBarion.ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }

        /// <summary>
        /// Service Barion.SimulateButtonPressRsp(uint16 sequenceId, Codes.ExecuteResult executeResult):
        /// </summary>
        /// <param name="ctrl">the link on which to send</param>
        /// <param name="sequenceId">unique identifier that is unchanged for each chain of request-response messages</param>
        public static void SendSimulateButtonPressRsp(
            ILinkLayerClient ctrl,
            ushort sequenceId,
            EngBarion.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }

        /// <summary>
        /// Decodes the given message stream and calls the responsible IEngBarionMessageHandler callback.
        /// Call this function every time you have received a valid message on the appropriate protocol stream.
        /// </summary>
        /// <param name="handler">called once per successfully received and decoded message</param>
        /// <param name="stream">received message stream</param>
        /// <param name="log">where to report unknown messages</param>
        public static void HandleMessage(
                IEngBarionMessageHandler handler,
                IStreamReader stream,
                ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            // The first byte selects the layout. Fields are read in the same order the send
            // methods write them.
            var msgId = stream.ReadUInt8();
            bool handled;
            // A request from the peer. The master's handler returns false for it, and it is then
            // logged as spurious.
            if (msgId == 1)
            {
                var msg = new SimulateButtonPressReq();
                msg.sequenceId = stream.ReadUInt16();
                msg.buttonId = stream.ReadEnum8<ButtonId>();
                msg.buttonPressType = stream.ReadEnum8<ButtonPressType>();
                handled = handler.TryHandleSimulateButtonPressReq(msg);
            }
            else if (msgId == 2)
            {
                var msg = new SimulateButtonPressRsp();
                msg.sequenceId = stream.ReadUInt16();
                msg.executeResult = stream.ReadEnum8<ExecuteResult>();
                handled = handler.TryHandleSimulateButtonPressRsp(msg);
            }
            else
            {
                // Unknown ids are logged and skipped. The rest of the payload is not read.
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngBarion protocol message ({0}) because we don't know how to parse", headerDescriptor.ToString());
                return;
            }

            // A known message that no handler accepted, such as a late or unmatched reply, is only
            // logged and does not throw.
            if (!handled)
            {
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngBarion protocol spurious message ({0})", headerDescriptor.ToString());
            }
        }
    }

    /// <summary>
    /// This class provides connection-oriented access to one siwave participant.
    /// </summary>
    public class EngBarionMaster
            : ProtocolCtrlBase
            , IEngBarionMaster
            , IEngBarionMessageHandler
    {
        /// <summary>
        /// Seeded with one entry by the constructor. The master's handlers do not read it, and
        /// TearDown clears it.
        /// </summary>
        private readonly List<IEngBarionMasterCallbacks> _callbacksPool = new List<IEngBarionMasterCallbacks>();

        private readonly RequestQueue<PendingScalarRequest<EngBarion.SimulateButtonPressRsp>>
                _awaitingSimulateButtonPressRsp
                    = new RequestQueue<PendingScalarRequest<EngBarion.SimulateButtonPressRsp>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EngBarionMaster"/> class.
        /// </summary>
        /// <param name="linkLayer">
        /// packet delivery service
        /// </param>
        /// <param name="idGenerator">
        /// generator for message sequence numbers
        /// </param>
        /// <param name="log">
        /// diagnostic logging service
        /// </param>
        /// <param name="exceptionFactory">
        /// create exceptions to be passed into response callbacks when something goes wrong
        /// </param>
        /// <param name="callbacks">
        /// object to be notified about spontaneous messages (not replies to requests)
        /// </param>
        public EngBarionMaster(
                ILinkLayer linkLayer,
                IIdGenerator idGenerator,
                ILog log,
                IExceptionFactory exceptionFactory,
                IEngBarionMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngBarion, PtclDirection.Master)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends the simulate button press request.
        /// </summary>
        /// <param name="timeout">wait for response this many milliseconds before signalling timeout</param>
        /// <returns>scalar response containing decoded data as returned from the callback</returns>
        public IPendingScalarRequest<EngBarion.SimulateButtonPressRsp> SendSimulateButtonPressReq(
                int timeout,
                EngBarion.ButtonId buttonId,
                EngBarion.ButtonPressType buttonPressType)
        {
            // Checked before an id is taken, so a failed call leaves no pending entry.
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            // The request is sent through the queue, so the pending entry with its id and timeout
            // is held while the request goes out. The reply is then matched by sequenceId.
            return _awaitingSimulateButtonPressRsp.Start(
                sequenceId,
                timeout,
                () => EngBarion.SendSimulateButtonPressReq(this, sequenceId, buttonId, buttonPressType));
        }

        /// <summary>
        /// Handles the given message (called by ProtocolDispatcher).
        /// </summary>
        /// <param name="msg">message stream</param>
        public override void HandleMessage(IStreamReader msg)
        {
            // Messages are decoded only while LinkId is positive. Otherwise they are logged and
            // dropped.
            if (LinkId > 0)
            {
                EngBarion.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngBarion)");
            }
        }

        /// <summary>
        /// Cancels the pending responses.
        /// </summary>
        /// <param name="reason">The reason.</param>
        public override void CancelPendingResponses(Exception reason)
        {
            // Fails every waiting button-press request with this reason instead of letting it wait
            // for its timeout.
            _awaitingSimulateButtonPressRsp.Cancel(reason);
        }

        /// <summary>
        /// Registers the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // SafeCast throws ArgumentException if the object does not implement the master
                // callback interface.
                _callbacksPool.Add(SafeCast<IEngBarionMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Unregisters the callbacks.
        /// </summary>
        /// <param name="callbacks">The callbacks.</param>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                // List.Remove deletes only the first matching entry and does nothing if the object
                // is absent.
                _callbacksPool.Remove(SafeCast<IEngBarionMasterCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// Frees all data structure possibly containing a reference to a callback.
        /// Is always called at the end of a session, ie. after logout or unregister.
        /// </summary>
        /// <param name="timeout">Tear down has to complete before the end of the timeout.</param>
        public override void TearDown(int timeout)
        {
            // The pool is cleared before the base tear-down runs.
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }

        /// <summary>
        /// Tries to handle simulate button press request message.
        /// </summary>
        /// <param name="msg">message data structure of type Norlebex.Wap.Papi.Protocols.EngBarion.SimulateButtonPressReq</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngBarionMessageHandler.TryHandleSimulateButtonPressReq(EngBarion.SimulateButtonPressReq msg)
        {
            // The master does not serve button-press requests. A false return makes the decoder
            // log the message.
            return false;
        }

        /// <summary>
        /// Tries to handle simulate button press response message.
        /// </summary>
        /// <param name="msg">message data structure of type Norlebex.Wap.Papi.Protocols.EngBarion.SimulateButtonPressRsp</param>
        /// <returns>true iff the message is successfully being handled</returns>
        bool IEngBarionMessageHandler.TryHandleSimulateButtonPressRsp(EngBarion.SimulateButtonPressRsp msg)
        {
            // Returns false when no pending request has that sequenceId, for example after a
            // timeout or cancel, or for a duplicate reply.
            return _awaitingSimulateButtonPressRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Checked downcast. It turns a wrong callback type into an ArgumentException instead of
        /// returning null.
        /// </summary>
        private static T SafeCast<T>(object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(
                        Format.Invariant(
                                "expected: instaces of type '{0}', received: '{1}'",
                                typeof(T).Name,
                                value.GetType().Name));
            }

            return result;
        }
    }
}
