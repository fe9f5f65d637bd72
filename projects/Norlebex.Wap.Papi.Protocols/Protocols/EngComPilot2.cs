/*
 * Encodes and decodes a small request/response protocol for simulating button presses and checking
 * a model state over a link layer, and provides master and slave endpoints for it. Each message
 * starts with a one-byte id (0x01 to 0x04), followed by a two-byte sequence id and one-byte
 * fields. Senders frame each message between WriteBegin and WriteEnd. HandleMessage reads the id,
 * rebuilds the matching message object and passes it to an IEngComPilot2MessageHandler. The master
 * numbers its requests and waits on per-type queues for the response with the same sequence id.
 * The slave passes requests to its registered callbacks and answers with a sequence id supplied by
 * its caller.
 */
using System;
using System.Collections.Generic;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public static class EngComPilot2
    {
        /// <summary>
        /// Body of message 0x01; its sequenceId is the value the 0x02 answer must carry back so the
        /// master can pair them.
        /// </summary>
        public class SimulateButtonPressReq
        {
            public UInt16 sequenceId;
            public EngComPilot2.ButtonId buttonId;
            public EngComPilot2.ButtonPressType buttonPressType;
        } // SimulateButtonPressReq

        /// <summary>
        /// Body of message 0x03, carrying one ModelState byte; the peer answers with message 0x04
        /// under the same sequence id.
        /// </summary>
        public class CheckModelStateReq
        {
            public UInt16 sequenceId;
            public EngComPilot2.ModelState modelState;
        } // CheckModelStateReq

        /// <summary>
        /// Body of message 0x02, sent back for a 0x01 request with that request's sequence id and a
        /// one-byte result code.
        /// </summary>
        public class SimulateButtonPressRsp
        {
            public UInt16 sequenceId;
            public EngComPilot2.ExecuteResult executeResult;
        } // SimulateButtonPressRsp

        /// <summary>
        /// Body of message 0x04; besides the result code it carries the boolean isActive, which is
        /// written and read last.
        /// </summary>
        public class CheckModelStateRsp
        {
            public UInt16 sequenceId;
            public EngComPilot2.ExecuteResult executeResult;
            public Boolean isActive;
        } // CheckModelStateRsp

        /// <summary>
        /// Button codes sent as one byte; each value is a distinct single bit (1, 2, 4, 8, 16).
        /// </summary>
        public enum ButtonId : byte
        {
            Main   =  1,
            VolUp  =  2,
            VolDn  =  4,
            Home   =  8,
            Func   =  16,
        }

        /// <summary>
        /// Press kinds sent as one byte; the codes are not contiguous (2, 3, 4, 6), so they cannot
        /// be derived from a running index.
        /// </summary>
        public enum ButtonPressType : byte
        {
            Short    =  2,
            Long     =  3,
            Double   =  4,
            VeryLong =  6,
        }

        /// <summary>
        /// Result code carried by both response messages; 0 is OK and each other value names a kind
        /// of failure.
        /// </summary>
        public enum ExecuteResult : byte
        {
            OK                      =  0,
            UnsupportedRequest      =  1,
            ProcessingError         =  2,
            ParameterValueOutOfRange =   3,
        }

        /// <summary>
        /// Model states sent as one byte in message 0x03; the codes run 10 to 24 and 30 to 32, with
        /// nothing defined for 25 to 29.
        /// </summary>
        public enum ModelState : byte
        {
            Absent           =  10,
            Active           =  11,
            PhoneRing        =  12,
            Hold             =  13,
            Transfered       =  14,
            VoiceDial        =  15,
            Normal3wc        =  16,
            Ringing3wc       =  17,
            First3wc         =  18,
            Other3wc         =  19,
            Disabled         =  20,
            Streaming        =  21,
            NotStreaming     =  22,
            AudioRing        =  23,
            DemoStreaming    =  24,
            Disconnected     =  30,
            Play             =  31,
            Paused           =  32,
        }

        /// <summary>
        /// Writes message 0x01. The 5 passed to WriteBegin is the body size: 1 id byte + 2 sequence
        /// bytes + 1 button byte + 1 press-type byte. WriteEnd sits in finally so the link layer's
        /// write is closed even when a field write or FinalizeMessage throws.
        /// </summary>
        private static void _SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ButtonId buttonId, EngComPilot2.ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                // The id byte goes first because HandleMessage switches on it before reading any
                // other field.
                Network.WriteUInt8(stream, 0x01);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, buttonId);
                BaseTypesSerialization.WriteEnum8(stream, buttonPressType);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendSimulateButtonPressReq()

        /// <summary>
        /// Writes message 0x03 in 4 bytes: id 0x03, the two-byte sequence id and the one-byte model
        /// state.
        /// </summary>
        private static void _SendCheckModelStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 0x03);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, modelState);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendCheckModelStateReq()

        /// <summary>
        /// Writes message 0x02 in 4 bytes: id 0x02, the two-byte sequence id and the one-byte
        /// result.
        /// </summary>
        private static void _SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 4);
            try
            {
                Network.WriteUInt8(stream, 0x02);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendSimulateButtonPressRsp()

        /// <summary>
        /// Writes message 0x04. The size 5 counts the id, two sequence bytes, the result byte and
        /// one byte for isActive. isActive must stay after the result because the reader takes them
        /// in that order.
        /// </summary>
        private static void _SendCheckModelStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult, Boolean isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            IStreamWriter stream = ctrl.LinkLayer.WriteBegin(ctrl, 5);
            try
            {
                Network.WriteUInt8(stream, 0x04);
                Network.WriteUInt16(stream, sequenceId);
                BaseTypesSerialization.WriteEnum8(stream, executeResult);
                BaseTypesSerialization.WriteBool(stream, isActive);
                stream.FinalizeMessage();
            }
            finally
            {
                ctrl.LinkLayer.WriteEnd();
            }
        } // _SendCheckModelStateRsp()

        /// <summary>
        /// Public entry points that check ctrl and delegate to the private writers; the master and
        /// slave classes call them with themselves as ctrl.
        /// </summary>
        public static void SendSimulateButtonPressReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ButtonId buttonId, EngComPilot2.ButtonPressType buttonPressType)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressReq(ctrl, sequenceId, buttonId, buttonPressType);
        }

        public static void SendCheckModelStateReq(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ModelState modelState)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateReq(ctrl, sequenceId, modelState);
        }

        public static void SendSimulateButtonPressRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendSimulateButtonPressRsp(ctrl, sequenceId, executeResult);
        }

        public static void SendCheckModelStateRsp(ILinkLayerClient ctrl, UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult, Boolean isActive)
        {
            Guard.ArgumentNotNull(ctrl, "ctrl");
            _SendCheckModelStateRsp(ctrl, sequenceId, executeResult, isActive);
        }

        /// <summary>
        /// Decodes one incoming message and routes it to handler. Only the id byte is read up
        /// front; for an unknown id a warning is logged and the rest of the stream is left unread.
        /// For a known id the fields are read in wire order, and the matching TryHandle method
        /// reports whether the message was accepted. For example, id 0x02 yields a
        /// SimulateButtonPressRsp whose sequenceId the master uses to find its pending request.
        /// </summary>
        public static void HandleMessage(IEngComPilot2MessageHandler handler, IStreamReader stream, ILog log)
        {
            Guard.ArgumentNotNull(handler, "handler");
            Guard.ArgumentNotNull(stream, "stream");
            Guard.ArgumentNotNull(log, "log");
            byte msgId = Network.ReadUInt8(stream);
            bool discriminated;
            switch (msgId)
            {
            case 0x01:
            {
                // Object initializers run top to bottom, so these reads must stay in the same
                // order as the writes in _SendSimulateButtonPressReq.
                var msg = new EngComPilot2.SimulateButtonPressReq
                {
                    sequenceId = Network.ReadUInt16(stream),
                    buttonId = BaseTypesSerialization.ReadEnum8<EngComPilot2.ButtonId>(stream),
                    buttonPressType = BaseTypesSerialization.ReadEnum8<EngComPilot2.ButtonPressType>(stream),
                };
                discriminated = handler.TryHandleSimulateButtonPressReq(msg);
                break;
            }
            case 0x03:
            {
                // Reads sequence id then model state, matching the order written by
                // _SendCheckModelStateReq.
                var msg = new EngComPilot2.CheckModelStateReq
                {
                    sequenceId = Network.ReadUInt16(stream),
                    modelState = BaseTypesSerialization.ReadEnum8<EngComPilot2.ModelState>(stream),
                };
                discriminated = handler.TryHandleCheckModelStateReq(msg);
                break;
            }
            case 0x02:
            {
                var msg = new EngComPilot2.SimulateButtonPressRsp
                {
                    sequenceId = Network.ReadUInt16(stream),
                    executeResult = BaseTypesSerialization.ReadEnum8<EngComPilot2.ExecuteResult>(stream),
                };
                discriminated = handler.TryHandleSimulateButtonPressRsp(msg);
                break;
            }
            case 0x04:
            {
                var msg = new EngComPilot2.CheckModelStateRsp
                {
                    sequenceId = Network.ReadUInt16(stream),
                    executeResult = BaseTypesSerialization.ReadEnum8<EngComPilot2.ExecuteResult>(stream),
                    isActive = BaseTypesSerialization.ReadBool(stream),
                };
                discriminated = handler.TryHandleCheckModelStateRsp(msg);
                break;
            }
            // No case matches this id, so the method warns and returns here; the check below
            // therefore only ever sees a discriminated value assigned by one of the cases.
            default:
            {
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngComPilot2 protocol message ({0}) because we don't know how to parse", headerDescriptor.ToString());
                return;
            }} // switch (msgId)
            // The handler declined the message, as happens for example when a request reaches a
            // master, whose request handlers return false.
            if (false == discriminated)
            {
                var headerDescriptor = new HeaderDescriptorBuilder();
                headerDescriptor.Add("msgId", msgId);
                log.WarnFormat("ignoring EngComPilot2 protocol spurious message ({0})", headerDescriptor.ToString());
            }
        } // HandleMessage()
    } // type: EngComPilot2

    /// <summary>
    /// Requesting side of the protocol: it sends requests and matches incoming responses to them.
    /// Each request gets a fresh sequence id from _idGenerator and is registered in the queue for
    /// its response type. When the response arrives, HandleMessage calls the matching
    /// TryHandle...Rsp, which completes the entry with the same sequence id.
    /// </summary>
    public class EngComPilot2Master : ProtocolCtrlBase, IEngComPilot2Master, IProtocolCtrl, IEngComPilot2MessageHandler
    {
        public EngComPilot2Master(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngComPilot2MasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngComPilot2, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull returns its argument, so the constructor's callbacks become
            // the first entry in the pool.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// Returns a pending request that is completed by a SimulateButtonPressRsp carrying the
        /// same sequence id. The send is not made here; it is handed to Start as a lambda together
        /// with the sequence id and timeout.
        /// </summary>
        public IPendingScalarRequest<EngComPilot2.SimulateButtonPressRsp> SendSimulateButtonPressReq(int timeout, EngComPilot2.ButtonId buttonId, EngComPilot2.ButtonPressType buttonPressType)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingSimulateButtonPressRsp.Start(sequenceId, timeout, () => EngComPilot2.SendSimulateButtonPressReq(this, sequenceId, buttonId, buttonPressType));
        } // SendSimulateButtonPressReq()

        /// <summary>
        /// Same pattern as SendSimulateButtonPressReq, but the entry goes into the
        /// CheckModelStateRsp queue.
        /// </summary>
        public IPendingScalarRequest<EngComPilot2.CheckModelStateRsp> SendCheckModelStateReq(int timeout, EngComPilot2.ModelState modelState)
        {
            AssertIsRunning();
            var sequenceId = _idGenerator.Next();
            return _awaitingCheckModelStateRsp.Start(sequenceId, timeout, () => EngComPilot2.SendCheckModelStateReq(this, sequenceId, modelState));
        } // SendCheckModelStateReq()

        /// <summary>
        /// Messages are decoded only while LinkId is positive; with LinkId 0 or below they are
        /// logged at Info level and dropped unread.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (0 < LinkId)
            {
                EngComPilot2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngComPilot2)");
            }
        } // HandleMessage()

        /// <summary>
        /// Passes reason to the Cancel of both response queues, so outstanding requests of both
        /// kinds are covered.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
            _awaitingSimulateButtonPressRsp.Cancel(reason);
            _awaitingCheckModelStateRsp.Cancel(reason);
        } // CancelPendingResponses()

        /// <summary>
        /// Adds callbacks under the pool lock; SafeCast throws ArgumentException for callbacks of
        /// any other interface. Adding the same object twice gives two entries.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngComPilot2MasterCallbacks>(callbacks));
            }
        } // RegisterCallbacks()

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing when none is found.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngComPilot2MasterCallbacks>(callbacks));
            }
        } // UnregisterCallbacks()

        /// <summary>
        /// The pool is emptied under its lock before the base teardown runs.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        } // TearDown()

        /// <summary>
        /// A master only accepts responses; returning false makes HandleMessage log the request as
        /// spurious.
        /// </summary>
        bool IEngComPilot2MessageHandler.TryHandleSimulateButtonPressReq(EngComPilot2.SimulateButtonPressReq msg)
        {
            return false;
        } // TryHandleSimulateButtonPressReq()

        bool IEngComPilot2MessageHandler.TryHandleCheckModelStateReq(EngComPilot2.CheckModelStateReq msg)
        {
            return false;
        } // TryHandleCheckModelStateReq()

        /// <summary>
        /// Completes the pending request with the matching sequence id. The result of Set becomes
        /// the discriminated flag, which decides whether HandleMessage logs the response as
        /// spurious.
        /// </summary>
        bool IEngComPilot2MessageHandler.TryHandleSimulateButtonPressRsp(EngComPilot2.SimulateButtonPressRsp msg)
        {
            return _awaitingSimulateButtonPressRsp.Set(_log, msg.sequenceId, msg);
        } // TryHandleSimulateButtonPressRsp()

        bool IEngComPilot2MessageHandler.TryHandleCheckModelStateRsp(EngComPilot2.CheckModelStateRsp msg)
        {
            return _awaitingCheckModelStateRsp.Set(_log, msg.sequenceId, msg);
        } // TryHandleCheckModelStateRsp()

        /// <summary>
        /// Callback sinks; Register, Unregister and TearDown all lock this list itself.
        /// </summary>
        private readonly List<IEngComPilot2MasterCallbacks> _callbacksPool = new List<IEngComPilot2MasterCallbacks>();

        /// <summary>
        /// One queue per response type; entries go in through Start and are completed through Set,
        /// keyed by sequence id.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<EngComPilot2.SimulateButtonPressRsp>> _awaitingSimulateButtonPressRsp = new RequestQueue<PendingScalarRequest<EngComPilot2.SimulateButtonPressRsp>>();
        private readonly RequestQueue<PendingScalarRequest<EngComPilot2.CheckModelStateRsp>> _awaitingCheckModelStateRsp = new RequestQueue<PendingScalarRequest<EngComPilot2.CheckModelStateRsp>>();

        /// <summary>
        /// Converts generic protocol callbacks to the expected interface. A null value throws
        /// through Guard; a value of the wrong type throws ArgumentException naming both type
        /// names.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (null == result)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        } // SafeCast<T>()
    } // type: EngComPilot2Master

    /// <summary>
    /// Answering side of the protocol: incoming requests are passed to every registered callback.
    /// Replies go out through SendSimulateButtonPressRsp or SendCheckModelStateRsp, using the
    /// request's sequenceId so the master's queue can match them. Responses arriving here are
    /// refused and logged as spurious.
    /// </summary>
    public class EngComPilot2Slave : ProtocolCtrlBase, IEngComPilot2Slave, IProtocolCtrl, IEngComPilot2MessageHandler
    {
        public EngComPilot2Slave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IEngComPilot2SlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.EngComPilot2, PtclDirection.Slave)
        {
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        /// <summary>
        /// No sequence id is generated here; pass the one taken from the SimulateButtonPressReq
        /// being answered.
        /// </summary>
        public void SendSimulateButtonPressRsp(UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult)
        {
            AssertIsRunning();
            EngComPilot2.SendSimulateButtonPressRsp(this, sequenceId, executeResult);
        } // SendSimulateButtonPressRsp()

        /// <summary>
        /// Like SendSimulateButtonPressRsp, the caller supplies the sequence id of the
        /// CheckModelStateReq being answered.
        /// </summary>
        public void SendCheckModelStateRsp(UInt16 sequenceId, EngComPilot2.ExecuteResult executeResult, Boolean isActive)
        {
            AssertIsRunning();
            EngComPilot2.SendCheckModelStateRsp(this, sequenceId, executeResult, isActive);
        } // SendCheckModelStateRsp()

        public override void HandleMessage(IStreamReader msg)
        {
            if (0 < LinkId)
            {
                EngComPilot2.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (EngComPilot2)");
            }
        } // HandleMessage()

        /// <summary>
        /// Empty because the slave keeps no queue of pending requests.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        } // CancelPendingResponses()

        /// <summary>
        /// Same locking and type check as the master, but the callbacks must implement
        /// IEngComPilot2SlaveCallbacks.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IEngComPilot2SlaveCallbacks>(callbacks));
            }
        } // RegisterCallbacks()

        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IEngComPilot2SlaveCallbacks>(callbacks));
            }
        } // UnregisterCallbacks()

        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }
            base.TearDown(timeout);
        } // TearDown()

        /// <summary>
        /// Iterates the array from ToArrayLocked rather than the list itself. The method always
        /// reports the request as handled, even when no callbacks are registered.
        /// </summary>
        bool IEngComPilot2MessageHandler.TryHandleSimulateButtonPressReq(EngComPilot2.SimulateButtonPressReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.SimulateButtonPressReq(this, msg);
            }
            return true;
        } // TryHandleSimulateButtonPressReq()

        bool IEngComPilot2MessageHandler.TryHandleCheckModelStateReq(EngComPilot2.CheckModelStateReq msg)
        {
            foreach (var callbacks in _callbacksPool.ToArrayLocked())
            {
                callbacks.CheckModelStateReq(this, msg);
            }
            return true;
        } // TryHandleCheckModelStateReq()

        /// <summary>
        /// A slave does not take responses; returning false makes HandleMessage log them as
        /// spurious.
        /// </summary>
        bool IEngComPilot2MessageHandler.TryHandleSimulateButtonPressRsp(EngComPilot2.SimulateButtonPressRsp msg)
        {
            return false;
        } // TryHandleSimulateButtonPressRsp()

        bool IEngComPilot2MessageHandler.TryHandleCheckModelStateRsp(EngComPilot2.CheckModelStateRsp msg)
        {
            return false;
        } // TryHandleCheckModelStateRsp()

        private readonly List<IEngComPilot2SlaveCallbacks> _callbacksPool = new List<IEngComPilot2SlaveCallbacks>();

        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (null == result)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        } // SafeCast<T>()
    } // type: EngComPilot2Slave
} // namespace Norlebex.Wap.Papi.Protocols
