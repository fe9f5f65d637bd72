
/*
 * Declares one bool-returning entry point for each IfariAudio message. It covers the eleven
 * requests that IIfariAudioMaster sends and the eleven responses that IIfariAudioSlave sends, so
 * one implementer can receive both directions.
 */
namespace Norlebex.Wap.Papi.Protocols
{
    public interface IIfariAudioMessageHandler
    {
        /// <summary>
        /// The requests are listed in the same order as the Send...Req methods of
        /// IIfariAudioMaster.
        /// </summary>
        bool TryHandleEnableTestModeReq(IfariAudio.EnableTestModeReq msg);
        bool TryHandleGetAnalogAudioDetectionStateReq(IfariAudio.GetAnalogAudioDetectionStateReq msg);
        bool TryHandleRunMicCalibrationReq(IfariAudio.RunMicCalibrationReq msg);
        bool TryHandleWriteLicenseKeyTTSReq(IfariAudio.WriteLicenseKeyTTSReq msg);
        bool TryHandleCheckLicenseKeyTTSReq(IfariAudio.CheckLicenseKeyTTSReq msg);
        bool TryHandleWriteLicenseKeyCVCReq(IfariAudio.WriteLicenseKeyCVCReq msg);
        bool TryHandleCheckLicenseKeyCVCReq(IfariAudio.CheckLicenseKeyCVCReq msg);
        bool TryHandleReadLicenseKeyTTSReq(IfariAudio.ReadLicenseKeyTTSReq msg);
        bool TryHandleReadLicenseKeyCVCReq(IfariAudio.ReadLicenseKeyCVCReq msg);
        bool TryHandleSetupWssReq(IfariAudio.SetupWssReq msg);
        bool TryHandleRunMicCalibrationWbReq(IfariAudio.RunMicCalibrationWbReq msg);
        /// <summary>
        /// The responses follow the same order as the requests above, so each request pairs with
        /// the response at the same position, for example TryHandleSetupWssReq with
        /// TryHandleSetupWssRsp.
        /// </summary>
        bool TryHandleEnableTestModeRsp(IfariAudio.EnableTestModeRsp msg);
        bool TryHandleGetAnalogAudioDetectionStateRsp(IfariAudio.GetAnalogAudioDetectionStateRsp msg);
        bool TryHandleRunMicCalibrationRsp(IfariAudio.RunMicCalibrationRsp msg);
        bool TryHandleWriteLicenseKeyTTSRsp(IfariAudio.WriteLicenseKeyTTSRsp msg);
        bool TryHandleCheckLicenseKeyTTSRsp(IfariAudio.CheckLicenseKeyTTSRsp msg);
        bool TryHandleWriteLicenseKeyCVCRsp(IfariAudio.WriteLicenseKeyCVCRsp msg);
        bool TryHandleCheckLicenseKeyCVCRsp(IfariAudio.CheckLicenseKeyCVCRsp msg);
        bool TryHandleReadLicenseKeyTTSRsp(IfariAudio.ReadLicenseKeyTTSRsp msg);
        bool TryHandleReadLicenseKeyCVCRsp(IfariAudio.ReadLicenseKeyCVCRsp msg);
        bool TryHandleSetupWssRsp(IfariAudio.SetupWssRsp msg);
        bool TryHandleRunMicCalibrationWbRsp(IfariAudio.RunMicCalibrationWbRsp msg);
    }
}
