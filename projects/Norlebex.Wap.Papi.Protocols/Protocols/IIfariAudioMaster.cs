/*
 * Implements the master side of IfariAudio: each of the eleven requests takes a timeout first and
 * returns an IPendingScalarRequest typed by the response with the same stem. Most requests take no
 * further arguments, and the license writes pass the key as bytes.
 */
using static Norlebex.Wap.Papi.Protocols.IfariAudio;
using Norlebex.Wap.Papi.Protocols.Common;
using System;

namespace Norlebex.Wap.Papi.Protocols 
{
  public interface IIfariAudioMaster : IProtocolCtrl
  {
    /// <summary>
    /// The test-mode request sends its whole input setup in one call: source, mic boost flag and
    /// gain, along with the mode.
    /// </summary>
    IPendingScalarRequest<EnableTestModeRsp> SendEnableTestModeReq(int timeout, TestMode testMode, InputSource inputSource, Boolean micBoost, InputGain inputGain);
    IPendingScalarRequest<GetAnalogAudioDetectionStateRsp> SendGetAnalogAudioDetectionStateReq(int timeout);
    IPendingScalarRequest<RunMicCalibrationRsp> SendRunMicCalibrationReq(int timeout);
    /// <summary>
    /// TTS and CVC keys each have separate write, check and read requests with the same shape.
    /// </summary>
    IPendingScalarRequest<WriteLicenseKeyTTSRsp> SendWriteLicenseKeyTTSReq(int timeout, Byte[] licenseKey);
    IPendingScalarRequest<CheckLicenseKeyTTSRsp> SendCheckLicenseKeyTTSReq(int timeout);
    IPendingScalarRequest<WriteLicenseKeyCVCRsp> SendWriteLicenseKeyCVCReq(int timeout, Byte[] licenseKey);
    IPendingScalarRequest<CheckLicenseKeyCVCRsp> SendCheckLicenseKeyCVCReq(int timeout);
    IPendingScalarRequest<ReadLicenseKeyTTSRsp> SendReadLicenseKeyTTSReq(int timeout);
    IPendingScalarRequest<ReadLicenseKeyCVCRsp> SendReadLicenseKeyCVCReq(int timeout);
    IPendingScalarRequest<SetupWssRsp> SendSetupWssReq(int timeout, HibanWssId hibanWssId);
    IPendingScalarRequest<RunMicCalibrationWbRsp> SendRunMicCalibrationWbReq(int timeout);
  }

}
