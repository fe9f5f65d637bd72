/*
 * Drives the master side of the IfariAudio protocol by sending requests and matching their
 * responses. Each Send...Req method draws a fresh sequence id and starts a pending request in a
 * queue kept for that one response type, handing the actual send to the queue as a delegate.
 * Incoming frames reach HandleMessage, which passes them, with this object, to
 * IfariAudio.HandleMessage. The explicit TryHandle...Rsp methods give each response to its queue
 * by sequence id, while request messages are refused. CancelPendingResponses fails every queue at
 * once, and the callbacks list takes its own lock for registration, removal and teardown.
 */
using System;
using System.Collections.Generic;

using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.Protocols.Common;


#pragma warning disable 665

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariAudioMaster : ProtocolCtrlBase, IIfariAudioMaster, IIfariAudioMessageHandler
    {
        #region Private fields

        /// <summary>
        /// Observers for this controller, seeded by the constructor and extended by
        /// RegisterCallbacks. Being a List, it keeps duplicates, so an object registered twice is
        /// held twice.
        /// </summary>
        private readonly List<IIfariAudioMasterCallbacks> _callbacksPool = new List<IIfariAudioMasterCallbacks>();

        /// <summary>
        /// One queue per response type, eleven in all. Each is paired with one Send...Req method,
        /// one TryHandle...Rsp method and one Cancel call in CancelPendingResponses. A new request
        /// type needs all four places, or its pending requests are not completed by responses or
        /// not failed by CancelPendingResponses.
        /// </summary>
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.EnableTestModeRsp>> _awaitingEnableTestModeRsp = new RequestQueue<PendingScalarRequest<IfariAudio.EnableTestModeRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.GetAnalogAudioDetectionStateRsp>> _awaitingGetAnalogAudioDetectionStateRsp = new RequestQueue<PendingScalarRequest<IfariAudio.GetAnalogAudioDetectionStateRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.RunMicCalibrationRsp>> _awaitingRunMicCalibrationRsp = new RequestQueue<PendingScalarRequest<IfariAudio.RunMicCalibrationRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.WriteLicenseKeyTTSRsp>> _awaitingWriteLicenseKeyTTSRsp = new RequestQueue<PendingScalarRequest<IfariAudio.WriteLicenseKeyTTSRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.CheckLicenseKeyTTSRsp>> _awaitingCheckLicenseKeyTTSRsp = new RequestQueue<PendingScalarRequest<IfariAudio.CheckLicenseKeyTTSRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.WriteLicenseKeyCVCRsp>> _awaitingWriteLicenseKeyCVCRsp = new RequestQueue<PendingScalarRequest<IfariAudio.WriteLicenseKeyCVCRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.CheckLicenseKeyCVCRsp>> _awaitingCheckLicenseKeyCVCRsp = new RequestQueue<PendingScalarRequest<IfariAudio.CheckLicenseKeyCVCRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.ReadLicenseKeyTTSRsp>> _awaitingReadLicenseKeyTTSRsp = new RequestQueue<PendingScalarRequest<IfariAudio.ReadLicenseKeyTTSRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.ReadLicenseKeyCVCRsp>> _awaitingReadLicenseKeyCVCRsp = new RequestQueue<PendingScalarRequest<IfariAudio.ReadLicenseKeyCVCRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.SetupWssRsp>> _awaitingSetupWssRsp = new RequestQueue<PendingScalarRequest<IfariAudio.SetupWssRsp>>();
        private readonly RequestQueue<PendingScalarRequest<IfariAudio.RunMicCalibrationWbRsp>> _awaitingRunMicCalibrationWbRsp = new RequestQueue<PendingScalarRequest<IfariAudio.RunMicCalibrationWbRsp>>();

        #endregion
        #region Construction / Destruction

        /// <summary>
        /// Fixes the base to the IfariAudio protocol type in the master direction. The mandatory
        /// callbacks argument becomes the first pool entry.
        /// </summary>
        public IfariAudioMaster(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariAudioMasterCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariAudio, PtclDirection.Master)
        {
            // Guard.ArgumentNotNull returns its argument, so it can be added in one step. A null
            // callbacks fails construction. This takes the typed interface directly, so unlike
            // RegisterCallbacks no SafeCast is needed.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #endregion
        #region Public and explicitly implemented methods

        /// <see cref="IIfariAudioMaster.SendEnableTestModeReq"/>
        public IPendingScalarRequest<IfariAudio.EnableTestModeRsp> SendEnableTestModeReq(int timeout, IfariAudio.TestMode testMode, IfariAudio.InputSource inputSource, bool micBoost, IfariAudio.InputGain inputGain)
        {
            // Runs before the id is drawn, so if it throws, no sequence id is consumed.
            AssertIsRunning();

            // The same id goes into the request and is later read back from the response's
            // sequenceId field. For example, if Next returns 7, the request goes out with 7, and
            // TryHandleEnableTestModeRsp passes 7 to Set on this same queue, which is how the
            // response is paired with this call.
            var sequenceId = _idGenerator.Next();

            // The send is passed as a delegate instead of being called here, leaving it to Start,
            // which also gets the sequence id and timeout. The captured arguments are read when
            // the delegate runs.
            return _awaitingEnableTestModeRsp.Start(sequenceId, timeout, () => IfariAudio.SendEnableTestModeReq(this, sequenceId, testMode, inputSource, micBoost, inputGain));
        }

        /// <see cref="IIfariAudioMaster.SendGetAnalogAudioDetectionStateReq"/>
        public IPendingScalarRequest<IfariAudio.GetAnalogAudioDetectionStateRsp> SendGetAnalogAudioDetectionStateReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // Same steps as SendEnableTestModeReq, with nothing sent but the sequence id.
            return _awaitingGetAnalogAudioDetectionStateRsp.Start(sequenceId, timeout, () => IfariAudio.SendGetAnalogAudioDetectionStateReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendRunMicCalibrationReq"/>
        public IPendingScalarRequest<IfariAudio.RunMicCalibrationRsp> SendRunMicCalibrationReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingRunMicCalibrationRsp.Start(sequenceId, timeout, () => IfariAudio.SendRunMicCalibrationReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendWriteLicenseKeyTTSReq"/>
        public IPendingScalarRequest<IfariAudio.WriteLicenseKeyTTSRsp> SendWriteLicenseKeyTTSReq(int timeout, byte[] licenseKey)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            // The closure holds the caller's licenseKey array itself, not a copy, and reads it
            // only when the delegate runs.
            return _awaitingWriteLicenseKeyTTSRsp.Start(sequenceId, timeout, () => IfariAudio.SendWriteLicenseKeyTTSReq(this, sequenceId, licenseKey));
        }

        /// <see cref="IIfariAudioMaster.SendCheckLicenseKeyTTSReq"/>
        public IPendingScalarRequest<IfariAudio.CheckLicenseKeyTTSRsp> SendCheckLicenseKeyTTSReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingCheckLicenseKeyTTSRsp.Start(sequenceId, timeout, () => IfariAudio.SendCheckLicenseKeyTTSReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendWriteLicenseKeyCVCReq"/>
        public IPendingScalarRequest<IfariAudio.WriteLicenseKeyCVCRsp> SendWriteLicenseKeyCVCReq(int timeout, byte[] licenseKey)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingWriteLicenseKeyCVCRsp.Start(sequenceId, timeout, () => IfariAudio.SendWriteLicenseKeyCVCReq(this, sequenceId, licenseKey));
        }

        /// <see cref="IIfariAudioMaster.SendCheckLicenseKeyCVCReq"/>
        public IPendingScalarRequest<IfariAudio.CheckLicenseKeyCVCRsp> SendCheckLicenseKeyCVCReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingCheckLicenseKeyCVCRsp.Start(sequenceId, timeout, () => IfariAudio.SendCheckLicenseKeyCVCReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendReadLicenseKeyTTSReq"/>
        public IPendingScalarRequest<IfariAudio.ReadLicenseKeyTTSRsp> SendReadLicenseKeyTTSReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingReadLicenseKeyTTSRsp.Start(sequenceId, timeout, () => IfariAudio.SendReadLicenseKeyTTSReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendReadLicenseKeyCVCReq"/>
        public IPendingScalarRequest<IfariAudio.ReadLicenseKeyCVCRsp> SendReadLicenseKeyCVCReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingReadLicenseKeyCVCRsp.Start(sequenceId, timeout, () => IfariAudio.SendReadLicenseKeyCVCReq(this, sequenceId));
        }

        /// <see cref="IIfariAudioMaster.SendSetupWssReq"/>
        public IPendingScalarRequest<IfariAudio.SetupWssRsp> SendSetupWssReq(int timeout, IfariAudio.HibanWssId hibanWssId)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingSetupWssRsp.Start(sequenceId, timeout, () => IfariAudio.SendSetupWssReq(this, sequenceId, hibanWssId));
        }

        /// <see cref="IIfariAudioMaster.SendRunMicCalibrationWbReq"/>
        public IPendingScalarRequest<IfariAudio.RunMicCalibrationWbRsp> SendRunMicCalibrationWbReq(int timeout)
        {
            AssertIsRunning();

            var sequenceId = _idGenerator.Next();

            return _awaitingRunMicCalibrationWbRsp.Start(sequenceId, timeout, () => IfariAudio.SendRunMicCalibrationWbReq(this, sequenceId));
        }

        /// <see cref="IProtocolCtrl.HandleMessage"/>
        public override void HandleMessage(IStreamReader msg)
        {
            // A positive LinkId is taken as the condition for decoding. With zero or a negative
            // value, the frame is only logged below and dropped, so it can complete no pending
            // request.
            if (LinkId > 0)
            {
                // This object is passed in. It is the IIfariAudioMessageHandler implementation
                // whose TryHandle methods receive the decoded messages.
                IfariAudio.HandleMessage(this, msg, _log);
                return;
            }

            _log.Info("Spurious message (IfariAudio)");
        }

        /// <see cref="ProtocolCtrlBase.CancelPendingResponses"/>
        public override void CancelPendingResponses(Exception reason)
        {
            // Every queue is failed with the same reason, in field order. A queue left off this
            // list would keep its pending entries when the others are cancelled.
            _awaitingEnableTestModeRsp.Cancel(reason);
            _awaitingGetAnalogAudioDetectionStateRsp.Cancel(reason);
            _awaitingRunMicCalibrationRsp.Cancel(reason);
            _awaitingWriteLicenseKeyTTSRsp.Cancel(reason);
            _awaitingCheckLicenseKeyTTSRsp.Cancel(reason);
            _awaitingWriteLicenseKeyCVCRsp.Cancel(reason);
            _awaitingCheckLicenseKeyCVCRsp.Cancel(reason);
            _awaitingReadLicenseKeyTTSRsp.Cancel(reason);
            _awaitingReadLicenseKeyCVCRsp.Cancel(reason);
            _awaitingSetupWssRsp.Cancel(reason);
            _awaitingRunMicCalibrationWbRsp.Cancel(reason);
        }

        /// <see cref="IProtocolCtrl.RegisterCallbacks"/>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            // Checked before the lock is taken. Inside the lock, SafeCast throws for an object
            // that is not an IIfariAudioMasterCallbacks before Add runs, so the pool is left
            // unchanged in that case.
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
                _callbacksPool.Add(SafeCast<IIfariAudioMasterCallbacks>(callbacks));
        }

        /// <see cref="IProtocolCtrl.UnregisterCallbacks"/>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            // List.Remove drops only the first matching entry and does nothing if the object is
            // absent. Unregistering twice does not throw, and an object registered twice needs two
            // calls to leave the pool.
            lock (_callbacksPool)
                _callbacksPool.Remove(SafeCast<IIfariAudioMasterCallbacks>(callbacks));
        }

        /// <see cref="IProtocolCtrl.TearDown"/>
        public override void TearDown(int timeout)
        {
            // The pool is cleared under the same lock that registration uses, and before the base
            // teardown runs.
            lock (_callbacksPool)
                _callbacksPool.Clear();
            base.TearDown(timeout);
        }

        #endregion
        #region Private methods
        /// <summary>
        /// Every TryHandle...Req here returns false, so a request message that arrives is reported
        /// as not handled and is not acted on by this class.
        /// </summary>
        bool IIfariAudioMessageHandler.TryHandleEnableTestModeReq(IfariAudio.EnableTestModeReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleGetAnalogAudioDetectionStateReq(IfariAudio.GetAnalogAudioDetectionStateReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationReq(IfariAudio.RunMicCalibrationReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyTTSReq(IfariAudio.WriteLicenseKeyTTSReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyTTSReq(IfariAudio.CheckLicenseKeyTTSReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyCVCReq(IfariAudio.WriteLicenseKeyCVCReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyCVCReq(IfariAudio.CheckLicenseKeyCVCReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyTTSReq(IfariAudio.ReadLicenseKeyTTSReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyCVCReq(IfariAudio.ReadLicenseKeyCVCReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleSetupWssReq(IfariAudio.SetupWssReq msg)
        {
            return false;
        }
        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationWbReq(IfariAudio.RunMicCalibrationWbReq msg)
        {
            return false;
        }
        /// <summary>
        /// Each TryHandle...Rsp passes the response and its own sequenceId to Set on the queue for
        /// that response type. It returns Set's result as the handled flag. A response whose id
        /// matches no pending entry is left to Set and the log it is given.
        /// </summary>
        bool IIfariAudioMessageHandler.TryHandleEnableTestModeRsp(IfariAudio.EnableTestModeRsp msg)
        {
            return _awaitingEnableTestModeRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleGetAnalogAudioDetectionStateRsp(IfariAudio.GetAnalogAudioDetectionStateRsp msg)
        {
            return _awaitingGetAnalogAudioDetectionStateRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationRsp(IfariAudio.RunMicCalibrationRsp msg)
        {
            return _awaitingRunMicCalibrationRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyTTSRsp(IfariAudio.WriteLicenseKeyTTSRsp msg)
        {
            return _awaitingWriteLicenseKeyTTSRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyTTSRsp(IfariAudio.CheckLicenseKeyTTSRsp msg)
        {
            return _awaitingCheckLicenseKeyTTSRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyCVCRsp(IfariAudio.WriteLicenseKeyCVCRsp msg)
        {
            return _awaitingWriteLicenseKeyCVCRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyCVCRsp(IfariAudio.CheckLicenseKeyCVCRsp msg)
        {
            return _awaitingCheckLicenseKeyCVCRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyTTSRsp(IfariAudio.ReadLicenseKeyTTSRsp msg)
        {
            return _awaitingReadLicenseKeyTTSRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyCVCRsp(IfariAudio.ReadLicenseKeyCVCRsp msg)
        {
            return _awaitingReadLicenseKeyCVCRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleSetupWssRsp(IfariAudio.SetupWssRsp msg)
        {
            return _awaitingSetupWssRsp.Set(_log, msg.sequenceId, msg);
        }
        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationWbRsp(IfariAudio.RunMicCalibrationWbRsp msg)
        {
            return _awaitingRunMicCalibrationWbRsp.Set(_log, msg.sequenceId, msg);
        }

        /// <summary>
        /// Turns the general IProtocolCtrlCallbacks parameter of RegisterCallbacks and
        /// UnregisterCallbacks into the typed callbacks the pool stores. A null value fails in
        /// Guard before the cast.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            // A wrong type fails with an ArgumentException naming both types. For example,
            // registering a callbacks object that does not implement IIfariAudioMasterCallbacks
            // reports IIfariAudioMasterCallbacks against that object's class name.
            if (result == null) throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            return result;
        }
        #endregion
    }
}
