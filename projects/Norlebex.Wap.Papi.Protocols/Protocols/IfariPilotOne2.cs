/*
 * Encodes and decodes a small request/response protocol with three request kinds and three
 * matching responses. Each message is a one-byte message id, then a 16-bit sequence id, then the
 * message's fields. The static class holds the message types, the writers that size and write each
 * frame, and HandleMessage, which reads the id, fills the matching message object and passes it to
 * an IIfariPilotOne2MessageHandler. The master sends requests under fresh sequence ids and keeps a
 * pending entry per request, which is completed when a response with that id comes back through
 * HandleMessage. The slave passes incoming requests to its registered callbacks and sends
 * responses directly, echoing the sequence id it received.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    using System;
    using System.Collections.Generic;
    using Norlebex.Wap.Papi.Lib;
    using Norlebex.Wap.Papi.LinkLayer;
    using Norlebex.Wap.Papi.Protocols.Common;
    using Format = Norlebex.Wap.Papi.Format;

    /// <summary>
    /// Holds no state: every method takes the link-layer client or handler as an argument, so both
    /// the master and slave classes share it by passing themselves in.
    /// </summary>
    public static class IfariPilotOne2
    {
        /// <summary>
        /// Written and read as a single byte by WriteEnum8 and ReadEnum8, so every member must fit
        /// in a byte; the values are not consecutive, so give any new member an explicit value.
        /// </summary>
        public enum ButtonId : byte
        {
            Power = 0,
            VolUp = 2,
            VolDn = 4,
            Program = 8,
            Home = 16,
        }
        /// <summary>
        /// Decoded form of message id 1; the field order matches the write order in
        /// _SendEnableButtonTestModeReq and the read order in HandleMessage.
        /// </summary>
        public class EnableButtonTestModeReq
        {
            /// <summary>
            /// Set by the master from its id generator and echoed back in the response, which is
            /// how the response is matched to its pending request.
            /// </summary>
            public ushort sequenceId;
            public bool enable;
        }
        public class GetButtonPressStateReq
        {
            public ushort sequenceId;
            public IfariPilotOne2.ButtonId buttonId;
        }
        public class LedTestModeReq
        {
            public ushort sequenceId;
            public bool enable;
            /// <summary>
            /// Carried on the wire as a 4-byte unsigned value, after the enable flag.
            /// </summary>
            public uint switchingTimeMs;
        }
        /// <summary>
        /// Sent as one byte in every response, right after the sequence id.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK = 0,
            UnsupportedRequest = 1,
            ProcessingError = 2,
            ParameterValueOutOfRange = 3,
        }
        public class EnableButtonTestModeRsp
        {
            public ushort sequenceId;
            public IfariPilotOne2.ExecuteResult executeResult;
        }
        /// <summary>
        /// Decoded form of message id 4; pressed is read only after executeResult, matching the
        /// writer's order.
        /// </summary>
        public class GetButtonPressStateRsp
        {
            public ushort sequenceId;
            public IfariPilotOne2.ExecuteResult executeResult;
            public bool pressed;
        }
        public class LedTestModeRsp
        {
            public ushort sequenceId;
            public IfariPilotOne2.ExecuteResult executeResult;
        }

        static void _SendEnableButtonTestModeReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The frame is 1 byte of message id, 2 of sequence id and 1 for the bool, so 4 bytes;
            // keep this sum equal to the bytes written below when adding a field.
            uint size =
                1 +
                2 +
                1;

            // WriteEnd sits in the finally block, so it runs even when a write or FinalizeMessage
            // throws.
            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                // Message id 1 is what HandleMessage on the receiving side branches on to pick the
                // EnableButtonTestModeReq decoder.
                stream.WriteUInt8(1);
                stream.WriteUInt16(sequenceId);
                stream.WriteBool(enable);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendGetButtonPressStateReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            uint size =
                1 +
                2 +
                1;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                stream.WriteUInt8(3);
                stream.WriteUInt16(sequenceId);
                // WriteEnum8 puts the button id on the wire as one byte, which ReadEnum8 reads
                // back on the other side.
                stream.WriteEnum8(buttonId);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendLedTestModeReq(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            bool enable,
            UInt32 switchingTimeMs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The frame is 1 + 2 + 1 + 4 = 8 bytes: id, sequence id, enable flag and the 32-bit
            // switching time.
            uint size =
                1 +
                2 +
                1 +
                4;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                // Request ids in this protocol are odd (1, 3, 5) and each response uses the next
                // even id (2, 4, 6).
                stream.WriteUInt8(5);
                stream.WriteUInt16(sequenceId);
                stream.WriteBool(enable);
                stream.WriteUInt32(switchingTimeMs);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendEnableButtonTestModeRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            uint size =
                1 +
                2 +
                1;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                // Id 2 pairs this response with the id-1 request; the sequence id must be the one
                // taken from that request for the master to match it.
                stream.WriteUInt8(2);
                stream.WriteUInt16(sequenceId);
                stream.WriteEnum8(executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendGetButtonPressStateRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult,
            bool pressed)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            // The frame is 1 + 2 + 1 + 1 = 5 bytes: id, sequence id, result byte and the pressed
            // flag.
            uint size =
                1 +
                2 +
                1 +
                1;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                stream.WriteUInt8(4);
                stream.WriteUInt16(sequenceId);
                stream.WriteEnum8(executeResult);
                stream.WriteBool(pressed);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        static void _SendLedTestModeRsp(
            ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");

            uint size =
                1 +
                2 +
                1;

            var stream = ctrl.LinkLayer.WriteBegin(ctrl, size);
            try
            {
                stream.WriteUInt8(6);
                stream.WriteUInt16(sequenceId);
                stream.WriteEnum8(executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        }

        /// <summary>
        /// Public entry point that checks ctrl and then delegates to the private writer; the master
        /// and slave classes call these with themselves as ctrl.
        /// </summary>
        public static void SendEnableButtonTestModeReq(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            bool enable)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableButtonTestModeReq(
                ctrl,
                sequenceId,
                enable);
        }

        public static void SendGetButtonPressStateReq(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ButtonId buttonId)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetButtonPressStateReq(
                ctrl,
                sequenceId,
                buttonId);
        }

        public static void SendLedTestModeReq(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            bool enable,
            UInt32 switchingTimeMs)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedTestModeReq(
                ctrl,
                sequenceId,
                enable,
                switchingTimeMs);
        }

        public static void SendEnableButtonTestModeRsp(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendEnableButtonTestModeRsp(
                ctrl,
                sequenceId,
                executeResult);
        }

        public static void SendGetButtonPressStateRsp(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult,
            bool pressed)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendGetButtonPressStateRsp(
                ctrl,
                sequenceId,
                executeResult,
                pressed);
        }

        public static void SendLedTestModeRsp(
            Norlebex.Wap.Papi.LinkLayer.ILinkLayerClient ctrl,
            UInt16 sequenceId,
            IfariPilotOne2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendLedTestModeRsp(
                ctrl,
                sequenceId,
                executeResult);
        }

        /// <summary>
        /// Reads the leading id byte, builds the matching message by reading its fields in the same
        /// order the writers produced them, and hands it to the handler's TryHandle method. For
        /// example, a leading byte of 4 reads a 16-bit sequence id, one result byte and one bool
        /// into a GetButtonPressStateRsp.
        /// </summary>
        public static void HandleMessage(
            IIfariPilotOne2MessageHandler handler,
            IStreamReader stream,
            ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");

            var msgId = stream.ReadUInt8();
            // Stays false unless a handler accepts the message; a false value at the end produces
            // the spurious-message warning.
            var suc = false;
            if (msgId == 1)
            {
                var msg = new IfariPilotOne2.EnableButtonTestModeReq();
                msg.sequenceId = stream.ReadUInt16();
                msg.enable = stream.ReadBool();
                suc = handler.TryHandleEnableButtonTestModeReq(msg);
            }
            else if (msgId == 3)
            {
                var msg = new IfariPilotOne2.GetButtonPressStateReq();
                msg.sequenceId = stream.ReadUInt16();
                msg.buttonId = stream.ReadEnum8<IfariPilotOne2.ButtonId>();
                suc = handler.TryHandleGetButtonPressStateReq(msg);
            }
            else if (msgId == 5)
            {
                var msg = new IfariPilotOne2.LedTestModeReq();
                msg.sequenceId = stream.ReadUInt16();
                msg.enable = stream.ReadBool();
                msg.switchingTimeMs = stream.ReadUInt32();
                suc = handler.TryHandleLedTestModeReq(msg);
            }
            else if (msgId == 2)
            {
                var msg = new IfariPilotOne2.EnableButtonTestModeRsp();
                msg.sequenceId = stream.ReadUInt16();
                msg.executeResult = stream.ReadEnum8<IfariPilotOne2.ExecuteResult>();
                suc = handler.TryHandleEnableButtonTestModeRsp(msg);
            }
            else if (msgId == 4)
            {
                var msg = new IfariPilotOne2.GetButtonPressStateRsp();
                msg.sequenceId = stream.ReadUInt16();
                msg.executeResult = stream.ReadEnum8<IfariPilotOne2.ExecuteResult>();
                msg.pressed = stream.ReadBool();
                suc = handler.TryHandleGetButtonPressStateRsp(msg);
            }
            else if (msgId == 6)
            {
                var msg = new IfariPilotOne2.LedTestModeRsp();
                msg.sequenceId = stream.ReadUInt16();
                msg.executeResult = stream.ReadEnum8<IfariPilotOne2.ExecuteResult>();
                suc = handler.TryHandleLedTestModeRsp(msg);
            }
            else
            {
                // An unknown id is logged and the method returns without reading the rest of the
                // message.
                var logDesc = new HeaderDescriptorBuilder();
                logDesc.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariPilotOne2 protocol message ({0}) because we don't know how to parse", logDesc.ToString());
                return;
            }
            // The handler declined the message, for example a master receiving a request, which
            // its handler always rejects.
            if (!suc)
            {
                var logDesc = new HeaderDescriptorBuilder();
                logDesc.Add("msgId", msgId);
                log.WarnFormat("ignoring IfariPilotOne2 protocol spurious message ({0})", logDesc.ToString());
            }
        }
    }

    /// <summary>
    /// Master side: sends the three requests and waits for their responses, using one
    /// pending-request queue per response type.
    /// </summary>
    public class IfariPilotOne2Master : ProtocolCtrlBase, IIfariPilotOne2Master, IProtocolCtrl, IIfariPilotOne2MessageHandler
    {
        public IfariPilotOne2Master(Norlebex.Wap.Papi.LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, Norlebex.Wap.Papi.Lib.IExceptionFactory exceptionFactory, IIfariPilotOne2MasterCallbacks callbacks) : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariPilotOne2, PtclDirection.Master)
        {
            // The constructor's callbacks become the first entry in the pool;
            // Guard.ArgumentNotNull returns its argument, so a null throws before anything is
            // added.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Takes a new sequence id and passes the send as a delegate to Start, together with that
        /// id and the timeout. The returned pending request is completed by
        /// TryHandleEnableButtonTestModeRsp when a response carrying the same sequence id arrives.
        /// </summary>
        public IPendingScalarRequest<IfariPilotOne2.EnableButtonTestModeRsp> SendEnableButtonTestModeReq(int timeout, bool enable)
        {
            this.AssertIsRunning();
            // The id is stored as 16 bits because that is its size on the wire.
            UInt16 sequenceId = _idGenerator.Next();
            return _awaitingEnableButtonTestModeRsp.Start<IfariPilotOne2.EnableButtonTestModeRsp>(sequenceId, timeout, delegate()
            {
                IfariPilotOne2.SendEnableButtonTestModeReq(this, sequenceId, enable);
            });
        }
        public IPendingScalarRequest<IfariPilotOne2.GetButtonPressStateRsp> SendGetButtonPressStateReq(int timeout, IfariPilotOne2.ButtonId buttonId)
        {
            this.AssertIsRunning();
            UInt16 sequenceId = _idGenerator.Next();
            return _awaitingGetButtonPressStateRsp.Start<IfariPilotOne2.GetButtonPressStateRsp>(sequenceId, timeout, delegate()
            {
                IfariPilotOne2.SendGetButtonPressStateReq(this, sequenceId, buttonId);
            });
        }
        public IPendingScalarRequest<IfariPilotOne2.LedTestModeRsp> SendLedTestModeReq(int timeout, bool enable, UInt32 switchingTimeMs)
        {
            this.AssertIsRunning();
            UInt16 sequenceId = _idGenerator.Next();
            return _awaitingLedTestModeRsp.Start<IfariPilotOne2.LedTestModeRsp>(sequenceId, timeout, delegate()
            {
                IfariPilotOne2.SendLedTestModeReq(this, sequenceId, enable, switchingTimeMs);
            });
        }

        /// <summary>
        /// Messages are decoded only while LinkId is positive; otherwise they are logged and
        /// dropped unread.
        /// </summary>
        public override void HandleMessage(Norlebex.Wap.Papi.LinkLayer.IStreamReader msg)
        {
            if (this.LinkId > 0)
            {
                IfariPilotOne2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariPilotOne2)");
            }
        }
        /// <summary>
        /// Every pending request in all three queues is cancelled with the same reason.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingEnableButtonTestModeRsp.Cancel(reason);
            _awaitingGetButtonPressStateRsp.Cancel(reason);
            _awaitingLedTestModeRsp.Cancel(reason);
        }
        /// <summary>
        /// The cast runs inside the lock; if the callbacks are not master callbacks, SafeCast
        /// throws ArgumentException and the pool is left unchanged.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IIfariPilotOne2MasterCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IIfariPilotOne2MasterCallbacks>(callbacks));
            }
        }
        /// <summary>
        /// Callbacks are cleared before the base teardown runs.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region IIfariPilotOne2MessageHandler Members

        /// <summary>
        /// A master never accepts requests; returning false makes HandleMessage log the message as
        /// spurious.
        /// </summary>
        bool IIfariPilotOne2MessageHandler.TryHandleEnableButtonTestModeReq(IfariPilotOne2.EnableButtonTestModeReq msg)
        {
            return false;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleGetButtonPressStateReq(IfariPilotOne2.GetButtonPressStateReq msg)
        {
            return false;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleLedTestModeReq(IfariPilotOne2.LedTestModeReq msg)
        {
            return false;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariPilotOne2.EnableButtonTestModeRsp msg)
        {
            // The queue's Set result becomes HandleMessage's success flag, so false leads to the
            // spurious-message warning.
            return _awaitingEnableButtonTestModeRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariPilotOne2MessageHandler.TryHandleGetButtonPressStateRsp(IfariPilotOne2.GetButtonPressStateRsp msg)
        {
            return _awaitingGetButtonPressStateRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariPilotOne2MessageHandler.TryHandleLedTestModeRsp(IfariPilotOne2.LedTestModeRsp msg)
        {
            return _awaitingLedTestModeRsp.Set(_log, msg.sequenceId, msg);
        }

        #endregion

        /// <summary>
        /// Casts with 'as' instead of a direct cast so that a wrong type raises an
        /// ArgumentException naming both the expected type and the received type; a null value is
        /// rejected by the guard first.
        /// </summary>
        private static T SafeCast<T>(Object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var res = value as T;
            if (res == (null))
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return (res);
        }
        private readonly List<IIfariPilotOne2MasterCallbacks> _callbacksPool = new System.Collections.Generic.List<IIfariPilotOne2MasterCallbacks>();
        /// <summary>
        /// One queue per response type, each holding pending requests keyed by sequence id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariPilotOne2.EnableButtonTestModeRsp>> _awaitingEnableButtonTestModeRsp = new RequestQueue<PendingScalarRequest<IfariPilotOne2.EnableButtonTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariPilotOne2.GetButtonPressStateRsp>> _awaitingGetButtonPressStateRsp = new RequestQueue<PendingScalarRequest<IfariPilotOne2.GetButtonPressStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariPilotOne2.LedTestModeRsp>> _awaitingLedTestModeRsp = new RequestQueue<PendingScalarRequest<IfariPilotOne2.LedTestModeRsp>>();
    }
    /// <summary>
    /// Slave side: receives requests, hands them to every registered callback, and sends the
    /// responses.
    /// </summary>
    public class IfariPilotOne2Slave : ProtocolCtrlBase, IIfariPilotOne2Slave, IProtocolCtrl, IIfariPilotOne2MessageHandler
    {
        public IfariPilotOne2Slave(Norlebex.Wap.Papi.LinkLayer.ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, Norlebex.Wap.Papi.Lib.IExceptionFactory exceptionFactory, IIfariPilotOne2SlaveCallbacks callbacks) : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariPilotOne2, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Sends at once with no pending state; the caller supplies the sequence id from the
        /// request being answered.
        /// </summary>
        public void SendEnableButtonTestModeRsp(UInt16 sequenceId, IfariPilotOne2.ExecuteResult executeResult)
        {
            this.AssertIsRunning();
            IfariPilotOne2.SendEnableButtonTestModeRsp(this, sequenceId, executeResult);
        }
        public void SendGetButtonPressStateRsp(UInt16 sequenceId, IfariPilotOne2.ExecuteResult executeResult, bool pressed)
        {
            this.AssertIsRunning();
            IfariPilotOne2.SendGetButtonPressStateRsp(this, sequenceId, executeResult, pressed);
        }
        public void SendLedTestModeRsp(UInt16 sequenceId, IfariPilotOne2.ExecuteResult executeResult)
        {
            this.AssertIsRunning();
            IfariPilotOne2.SendLedTestModeRsp(this, sequenceId, executeResult);
        }

        public override void HandleMessage(Norlebex.Wap.Papi.LinkLayer.IStreamReader msg)
        {
            if (this.LinkId > 0)
            {
                IfariPilotOne2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariPilotOne2)");
            }
        }
        /// <summary>
        /// A slave sends no requests, so it has no pending responses to cancel.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            // no op
        }
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IIfariPilotOne2SlaveCallbacks>(callbacks));
            }
        }
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IIfariPilotOne2SlaveCallbacks>(callbacks));
            }
        }
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        }

        #region IIfariPilotOne2MessageHandler Members

        /// <summary>
        /// Each callback is invoked from the array returned by ToArrayLocked, not from the list
        /// itself. The method returns true even when no callbacks are registered, so on a slave a
        /// request is never logged as spurious.
        /// </summary>
        bool IIfariPilotOne2MessageHandler.TryHandleEnableButtonTestModeReq(IfariPilotOne2.EnableButtonTestModeReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.EnableButtonTestModeReq(this, msg);
            }
            return true;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleGetButtonPressStateReq(IfariPilotOne2.GetButtonPressStateReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.GetButtonPressStateReq(this, msg);
            }
            return true;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleLedTestModeReq(IfariPilotOne2.LedTestModeReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.LedTestModeReq(this, msg);
            }
            return true;
        }
        /// <summary>
        /// A slave never accepts responses; returning false makes HandleMessage log the message as
        /// spurious.
        /// </summary>
        bool IIfariPilotOne2MessageHandler.TryHandleEnableButtonTestModeRsp(IfariPilotOne2.EnableButtonTestModeRsp msg)
        {
            return false;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleGetButtonPressStateRsp(IfariPilotOne2.GetButtonPressStateRsp msg)
        {
            return false;
        }
        bool IIfariPilotOne2MessageHandler.TryHandleLedTestModeRsp(IfariPilotOne2.LedTestModeRsp msg)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Same check as the master's SafeCast: the value must be non-null and of type T, or an
        /// ArgumentException is thrown.
        /// </summary>
        private static T SafeCast<T>(Object value)
            where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var res = value as T;
            if (res == (null))
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return (res);
        }
        /// <summary>
        /// Guarded by locking the list itself in register, unregister and teardown.
        /// </summary>
        private readonly List<IIfariPilotOne2SlaveCallbacks> _callbacksPool = new System.Collections.Generic.List<IIfariPilotOne2SlaveCallbacks>();
    }
}
