/*
 * Implements the slave side of IfariAudio with eleven response senders, in the same order as the
 * requests of IIfariAudioMaster. Each takes a UInt16 sequenceId and an ExecuteResult before its
 * reply fields.
 */
using static Norlebex.Wap.Papi.Protocols.IfariAudio;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IIfariAudioSlave : IProtocolCtrl
  {
    void SendEnableTestModeRsp(UInt16 sequenceId, ExecuteResult executeResult);
    /// <summary>
    /// The detection state comes back as five separate Boolean flags, one for each detected input,
    /// and their position in the call decides which flag is which.
    /// </summary>
    void SendGetAnalogAudioDetectionStateRsp(UInt16 sequenceId, ExecuteResult executeResult, Boolean linePlugDetected, Boolean extMicDetected, Boolean lineIntDetected, Boolean euroCurrDetected, Boolean euroIntDetected);
    /// <summary>
    /// Both microphone calibration replies return their result as a raw byte array, and the license
    /// reads return the stored key the same way.
    /// </summary>
    void SendRunMicCalibrationRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] result);
    void SendWriteLicenseKeyTTSRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendCheckLicenseKeyTTSRsp(UInt16 sequenceId, ExecuteResult executeResult, Boolean isValid);
    void SendWriteLicenseKeyCVCRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendCheckLicenseKeyCVCRsp(UInt16 sequenceId, ExecuteResult executeResult, Boolean isValid);
    void SendReadLicenseKeyTTSRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] licenseKey);
    void SendReadLicenseKeyCVCRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] licenseKey);
    void SendSetupWssRsp(UInt16 sequenceId, ExecuteResult executeResult);
    void SendRunMicCalibrationWbRsp(UInt16 sequenceId, ExecuteResult executeResult, Byte[] result);
  }
}
