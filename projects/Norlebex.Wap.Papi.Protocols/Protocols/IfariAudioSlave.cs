/*
 * Exposes the slave side of the IfariAudio protocol. Incoming link-layer messages are passed to
 * IfariAudio.HandleMessage with this object as the handler, and each decoded request is handed to
 * every callbacks object in a shared, lock-guarded pool. Answers travel the other way through the
 * Send...Rsp methods, which check that the controller is running and then hand the fields to the
 * IfariAudio serializer with this object as the sender. The pool starts with the constructor's
 * callbacks object, grows and shrinks through RegisterCallbacks and UnregisterCallbacks, and is
 * emptied by TearDown before the base teardown runs. Incoming responses are rejected, because a
 * slave only answers requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norlebex.Wap.Papi.Lib;
using Norlebex.Wap.Papi.LinkLayer;
using Norlebex.Wap.Papi.Protocols.Common;

namespace Norlebex.Wap.Papi.Protocols
{
    public class IfariAudioSlave : ProtocolCtrlBase, IIfariAudioSlave, IIfariAudioMessageHandler
    {
        /// <summary>
        /// Holds every callbacks object that receives decoded requests. It is a List, so the same
        /// object added twice is called twice for each request. Writers lock on the list itself,
        /// and readers iterate over ToArrayLocked rather than the live list.
        /// </summary>
        private readonly List<IIfariAudioSlaveCallbacks> _callbacksPool = new List<IIfariAudioSlaveCallbacks>();

        public IfariAudioSlave(ILinkLayer linkLayer, IIdGenerator idGenerator, ILog log, IExceptionFactory exceptionFactory, IIfariAudioSlaveCallbacks callbacks)
            : base(linkLayer, idGenerator, log, exceptionFactory, PtclTypes.IfariAudio, PtclDirection.Slave)
        {
            // The required callbacks object becomes the first pool entry; UnregisterCallbacks can
            // later remove it like any registered one.
            _callbacksPool.Add(Guard.ArgumentNotNull(callbacks, "callbacks"));
        }

        #region Sending Responses

        /// <summary>
        /// Every Send...Rsp method follows the same two steps: AssertIsRunning first, so nothing is
        /// written through a controller that is not running, then the static IfariAudio serializer
        /// with this instance as the sender. The sequenceId is passed through as given, and nothing
        /// here checks it against a received request.
        /// </summary>
        public void SendEnableTestModeRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariAudio.SendEnableTestModeRsp(this, sequenceId, executeResult);
        }

        public void SendGetAnalogAudioDetectionStateRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, bool linePlugDetected, bool extMicDetected, bool lineIntDetected, bool euroCurrDetected, bool euroIntDetected)
        {
            AssertIsRunning();
            IfariAudio.SendGetAnalogAudioDetectionStateRsp(this, sequenceId, executeResult, linePlugDetected, extMicDetected, lineIntDetected, euroCurrDetected, euroIntDetected);
        }

        public void SendRunMicCalibrationRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, byte[] result)
        {
            AssertIsRunning();
            IfariAudio.SendRunMicCalibrationRsp(this, sequenceId, executeResult, result);
        }

        public void SendWriteLicenseKeyTTSRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariAudio.SendWriteLicenseKeyTTSRsp(this, sequenceId, executeResult);
        }

        public void SendCheckLicenseKeyTTSRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, bool isValid)
        {
            AssertIsRunning();
            IfariAudio.SendCheckLicenseKeyTTSRsp(this, sequenceId, executeResult, isValid);
        }

        public void SendWriteLicenseKeyCVCRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariAudio.SendWriteLicenseKeyCVCRsp(this, sequenceId, executeResult);
        }

        public void SendCheckLicenseKeyCVCRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, bool isValid)
        {
            AssertIsRunning();
            IfariAudio.SendCheckLicenseKeyCVCRsp(this, sequenceId, executeResult, isValid);
        }

        public void SendReadLicenseKeyTTSRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, byte[] licenseKey)
        {
            AssertIsRunning();
            IfariAudio.SendReadLicenseKeyTTSRsp(this, sequenceId, executeResult, licenseKey);
        }

        public void SendReadLicenseKeyCVCRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, byte[] licenseKey)
        {
            AssertIsRunning();
            IfariAudio.SendReadLicenseKeyCVCRsp(this, sequenceId, executeResult, licenseKey);
        }

        public void SendSetupWssRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult)
        {
            AssertIsRunning();
            IfariAudio.SendSetupWssRsp(this, sequenceId, executeResult);
        }

        public void SendRunMicCalibrationWbRsp(ushort sequenceId, IfariAudio.ExecuteResult executeResult, byte[] result)
        {
            AssertIsRunning();
            IfariAudio.SendRunMicCalibrationWbRsp(this, sequenceId, executeResult, result);
        }
        #endregion

        #region ProtocolCtrlBase overrides
        /// <summary>
        /// Messages are parsed only while LinkId is positive. At zero or below, the message is
        /// logged at info level as spurious and dropped unread. When a message is parsed,
        /// IfariAudio.HandleMessage calls back into the TryHandle methods below.
        /// </summary>
        public override void HandleMessage(IStreamReader msg)
        {
            if (LinkId > 0)
            {
                IfariAudio.HandleMessage(this, msg, _log);
            }
            else
            {
                _log.Info("Spurious message (IfariAudio)", null);
            }
        }

        /// <summary>
        /// Nothing is cancelled here, because this class sends only responses and never a request,
        /// so it has no pending replies to track.
        /// </summary>
        public override void CancelPendingResponses(Exception reason)
        {
        }

        /// <summary>
        /// The lock keeps registration from interleaving with other pool changes. SafeCast throws
        /// ArgumentException for an object that is not an IIfariAudioSlaveCallbacks, and the pool
        /// is then left unchanged. No duplicate check is made.
        /// </summary>
        public override void RegisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Add(SafeCast<IIfariAudioSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching entry, so an object registered twice needs two
        /// calls. Removing an object that is not in the pool does nothing. SafeCast still throws
        /// for the wrong type.
        /// </summary>
        public override void UnregisterCallbacks(IProtocolCtrlCallbacks callbacks)
        {
            Guard.ArgumentNotNull(callbacks, "callbacks");
            lock (_callbacksPool)
            {
                _callbacksPool.Remove(SafeCast<IIfariAudioSlaveCallbacks>(callbacks));
            }
        }

        /// <summary>
        /// The pool is cleared first, under the lock, so every callbacks object is detached before
        /// base.TearDown(timeout) runs. This includes the one passed to the constructor.
        /// </summary>
        public override void TearDown(int timeout)
        {
            lock (_callbacksPool)
            {
                _callbacksPool.Clear();
            }

            base.TearDown(timeout);
        }
        #endregion

        #region IIfariAudioMessageHandler
        /// <summary>
        /// Each request handler passes the decoded message, with this instance as the sender, to
        /// every callbacks object in the pool. It returns true even when the pool is empty, so a
        /// request counts as handled whether or not anyone answers it.
        /// </summary>
        bool IIfariAudioMessageHandler.TryHandleEnableTestModeReq(IfariAudio.EnableTestModeReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.EnableTestModeReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleGetAnalogAudioDetectionStateReq(IfariAudio.GetAnalogAudioDetectionStateReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.GetAnalogAudioDetectionStateReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationReq(IfariAudio.RunMicCalibrationReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.RunMicCalibrationReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyTTSReq(IfariAudio.WriteLicenseKeyTTSReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.WriteLicenseKeyTTSReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyTTSReq(IfariAudio.CheckLicenseKeyTTSReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.CheckLicenseKeyTTSReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyCVCReq(IfariAudio.WriteLicenseKeyCVCReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.WriteLicenseKeyCVCReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyCVCReq(IfariAudio.CheckLicenseKeyCVCReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.CheckLicenseKeyCVCReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyTTSReq(IfariAudio.ReadLicenseKeyTTSReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.ReadLicenseKeyTTSReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyCVCReq(IfariAudio.ReadLicenseKeyCVCReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.ReadLicenseKeyCVCReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleSetupWssReq(IfariAudio.SetupWssReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.SetupWssReq(this, msg);
            }

            return true;
        }

        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationWbReq(IfariAudio.RunMicCalibrationWbReq msg)
        {
            foreach (var cb in _callbacksPool.ToArrayLocked())
            {
                cb.RunMicCalibrationWbReq(this, msg);
            }

            return true;
        }

        /// <summary>
        /// Response handlers return false because a slave takes no responses. The false result
        /// tells the IfariAudio parser that the message was not handled, and no callback is
        /// invoked.
        /// </summary>
        bool IIfariAudioMessageHandler.TryHandleEnableTestModeRsp(IfariAudio.EnableTestModeRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleGetAnalogAudioDetectionStateRsp(IfariAudio.GetAnalogAudioDetectionStateRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationRsp(IfariAudio.RunMicCalibrationRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyTTSRsp(IfariAudio.WriteLicenseKeyTTSRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyTTSRsp(IfariAudio.CheckLicenseKeyTTSRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleWriteLicenseKeyCVCRsp(IfariAudio.WriteLicenseKeyCVCRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleCheckLicenseKeyCVCRsp(IfariAudio.CheckLicenseKeyCVCRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyTTSRsp(IfariAudio.ReadLicenseKeyTTSRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleReadLicenseKeyCVCRsp(IfariAudio.ReadLicenseKeyCVCRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleSetupWssRsp(IfariAudio.SetupWssRsp msg)
        {
            return false;
        }

        bool IIfariAudioMessageHandler.TryHandleRunMicCalibrationWbRsp(IfariAudio.RunMicCalibrationWbRsp msg)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Casts a registration argument to T for the pool. For example, registering an object that
        /// implements only IProtocolCtrlCallbacks makes the as-cast yield null, and the method
        /// throws an ArgumentException naming both T and the object's runtime type.
        /// </summary>
        private static T SafeCast<T>(object value) where T : class
        {
            Guard.ArgumentNotNull(value, "value");
            var result = value as T;
            if (result == null)
            {
                throw new ArgumentException(Format.Invariant("expected: instaces of type '{0}', received: '{1}'", typeof(T).Name, value.GetType().Name));
            }
            return result;
        }
    }
}
